// Stand-in for the machine-licence library MachineInterface.dll, which can't be had here. It never
// validates a machine. GetLicenseInfo hands back the licence file's bytes as they stand, with no
// decoding, in a malloc'd block (Marshal.FreeCoTaskMem frees it under Mono).
#include <cstdint>
#include <cstdlib>
#include <fstream>
#include <iterator>
#include <string>

#define EXPORT extern "C" __attribute__((visibility("default")))
typedef int BOOL;

EXPORT BOOL MachineValidate(const char*) { return 0; }

EXPORT BOOL GetLicenseInfo(const char* licFile, int64_t* buffer, int* length) {
    std::ifstream f(licFile, std::ios::binary);
    if (!f) return 0;
    std::string bytes((std::istreambuf_iterator<char>(f)), std::istreambuf_iterator<char>());
    char* block = (char*)malloc(bytes.size() + 1);
    bytes.copy(block, bytes.size());
    *buffer = (int64_t)block;
    *length = (int)bytes.size();
    return 1;
}
