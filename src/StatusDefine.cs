namespace GeoSigmaDrawLib
{
    internal class StatusDefine
    {
        /// <summary>
        /// The members are static fields, so an instance is never needed.
        /// </summary>
        public StatusDefine()
        {
        }

        /// <summary>
        /// 失败
        /// </summary>
        public static int STATUS_CODE_FAILED = -1;
        /// <summary>
        /// 成功
        /// </summary>
        public static int STATUS_CODE_SUCCESS = 0;
        /// <summary>
        /// 该体无界线
        /// </summary>
        public static int STATUS_CODE_SOLID_NO_CURVE = 1000;
        /// <summary>
        /// 图元不符合要求
        /// </summary>
        public static int STATUS_CODE_SOLID_CURVE_NOTCLOSED = 1001;
    }
}
