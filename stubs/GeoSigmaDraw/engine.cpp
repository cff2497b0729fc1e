// Stand-in for the drawing engine GeoSigmaDraw.dll, which can't be had here. It is not the engine:
// it keeps a small document per Xy handle (layers, points, curves, meshes), a world window per
// view and the well-pole JSON, so that what a caller puts in comes back out. Nothing is drawn: a
// bitmap is blank. Every other entry point gives a neutral answer (neutral.py writes those).
// Documents are stored in the stand-in's own plain text form, one record per line:
//   Layer <status> <name>            declares a layer; the following elements belong to it
//   Point <x> <y> <z> <name>
//   Curve <name>                     then one "<x> <y> [<z>]" line per node, then "End"
//   Mesh <version> <rows> <columns> <name>   then a line of x, a line of y, a line of z values
// Texts handed back are allocated with malloc (a BSTR is a malloc'd block with a 4-byte length
// prefix and UTF-16 text, as Mono frees it); every free entry point calls free.
#include <algorithm>
#include <cmath>
#include <cstdint>
#include <cstdio>
#include <cstdlib>
#include <cstring>
#include <dlfcn.h>
#include <fstream>
#include <iconv.h>
#include <map>
#include <sstream>
#include <string>
#include <vector>

#define EXPORT extern "C" __attribute__((visibility("default")))
typedef int BOOL;  // a C# bool without MarshalAs is a 4-byte BOOL
using std::string;
using std::vector;

enum { TYPE_POINT = 1, TYPE_CURVE = 2, TYPE_MESH = 4 };  // DrawElementType

struct Node { double x, y, z; };
struct Element {
    int64_t pos = 0;
    int type = 0;
    string name, layer;
    vector<Node> nodes;
    bool hasZ = false;
    int version = 0, rows = 0, columns = 0;
    vector<double> mx, my, mz;
};
struct Layer { string name; int status; };
struct Xy {
    vector<Layer> layers;
    string current;
    vector<Element> elements;
    int64_t nextPos = 1;
    string path;
    bool modified = false;
};
struct View {
    Xy* xy;
    bool ownsXy;
    int sl = 0, st = 0, sr = 800, sb = 600;
    double wl = 0, wt = 600, wr = 800, wb = 0;
    uint64_t selectedWell = 0;
    vector<int64_t> selection;
    vector<string> mapLayers;  // layers that map tile images were added for
};
struct Well { string name; double top, bottom, ratio; uint64_t parent; vector<uint64_t> tracks; vector<int> types; };
struct MeshMetadata { int version, rows, columns; } __attribute__((packed));
struct Point2D { double x, y; const char* name; } __attribute__((packed));

static std::map<uint64_t, Well> wells;  // wells and their tracks, by handle
static uint64_t nextWellHandle = 1;
static std::map<string, string> jsonStore;

// ---------------------------------------------------------------- text and memory
static string Convert(const string& text, const char* to, const char* from) {
    iconv_t cd = iconv_open(to, from);
    if (cd == (iconv_t)-1) return text;
    string out(text.size() * 4 + 4, '\0');
    char* in = const_cast<char*>(text.data());
    size_t inLeft = text.size(), outLeft = out.size();
    char* dst = &out[0];
    iconv(cd, &in, &inLeft, &dst, &outLeft);
    iconv_close(cd);
    out.resize(out.size() - outLeft);
    return out;
}

static char* Dup(const string& text, int* len = nullptr) {
    char* p = (char*)malloc(text.size() + 1);
    memcpy(p, text.data(), text.size());
    p[text.size()] = 0;
    if (len) *len = (int)text.size();
    return p;
}

static void* BStr(const string& utf8) {
    string utf16 = Convert(utf8, "UTF-16LE", "UTF-8");
    char* block = (char*)malloc(4 + utf16.size() + 2);
    uint32_t bytes = (uint32_t)utf16.size();
    memcpy(block, &bytes, 4);
    memcpy(block + 4, utf16.data(), utf16.size());
    block[4 + utf16.size()] = block[5 + utf16.size()] = 0;
    return block + 4;
}

void* EmptyBStr() { return BStr(""); }
void* EmptyText() { return Dup(""); }

static string Utf16ToUtf8(const char16_t* text) {
    size_t n = 0;
    while (text[n]) n++;
    return Convert(string((const char*)text, n * 2), "UTF-8", "UTF-16LE");
}

static string Num(double v) {
    char buf[32];
    snprintf(buf, sizeof buf, "%.17g", v);
    return buf;
}

EXPORT void PointerFree(void* p) { free(p); }
EXPORT void PointerDelete(void* p) { free(p); }
EXPORT void PointerArrayDelete(void* p) { free(p); }
EXPORT void FreeByteArray(void* p) { free(p); }
EXPORT void Sigma_ReleaseNativeMemory(void* p) { free(p); }
EXPORT void FreeFaciesTypeMap(void* p, int) { free(p); }

// ---------------------------------------------------------------- document
static View* V(void* p) { return (View*)p; }
static Xy* X(void* p) { return (Xy*)p; }

static bool InLayer(const string& layer, const string& parent, bool withChild) {
    if (layer == parent) return true;
    return withChild && layer.size() > parent.size() && layer.compare(0, parent.size(), parent) == 0 &&
           (layer[parent.size()] == '\\' || layer[parent.size()] == '/');
}

static Layer* FindLayer(Xy* xy, const string& name) {
    for (auto& l : xy->layers)
        if (l.name == name) return &l;
    return nullptr;
}

static string AddLayer(Xy* xy, string name) {
    std::replace(name.begin(), name.end(), '/', '\\');
    if (name.empty()) name = xy->current.empty() ? "0" : xy->current;
    if (!FindLayer(xy, name)) {
        xy->layers.push_back({name, 0});
        xy->modified = true;
    }
    if (xy->current.empty()) xy->current = name;
    return name;
}

static Element* FindElement(Xy* xy, int64_t pos) {
    for (auto& e : xy->elements)
        if (e.pos == pos) return &e;
    return nullptr;
}

static int64_t Insert(Xy* xy, Element e, size_t at) {
    e.layer = AddLayer(xy, e.layer);
    e.pos = xy->nextPos++;
    xy->elements.insert(xy->elements.begin() + std::min(at, xy->elements.size()), e);
    xy->modified = true;
    return e.pos;
}

static int64_t Append(Xy* xy, Element e) { return Insert(xy, e, xy->elements.size()); }

static string Values(const vector<double>& v) {
    string s;
    for (size_t i = 0; i < v.size(); i++) s += (i ? " " : "") + Num(v[i]);
    return s + "\n";
}

static string ElementText(const Element& e) {
    if (e.type == TYPE_POINT)
        return "Point " + Num(e.nodes[0].x) + " " + Num(e.nodes[0].y) + " " + Num(e.nodes[0].z) + " " + e.name + "\n";
    if (e.type == TYPE_MESH)
        return "Mesh " + std::to_string(e.version) + " " + std::to_string(e.rows) + " " + std::to_string(e.columns) +
               " " + e.name + "\n" + Values(e.mx) + Values(e.my) + Values(e.mz);
    string s = "Curve " + e.name + "\n";
    for (auto& n : e.nodes) s += Num(n.x) + " " + Num(n.y) + (e.hasZ ? " " + Num(n.z) : "") + "\n";
    return s + "End\n";
}

static string DocumentText(Xy* xy) {
    string s;
    for (auto& l : xy->layers) s += "Layer " + std::to_string(l.status) + " " + l.name + "\n";
    string layer;
    for (auto& e : xy->elements) {
        if (e.layer != layer) s += "Layer " + std::to_string(FindLayer(xy, e.layer)->status) + " " + e.layer + "\n";
        layer = e.layer;
        s += ElementText(e);
    }
    return s;
}

static string Rest(std::istringstream& in) {
    string rest;
    std::getline(in >> std::ws, rest);
    return rest;
}

static vector<double> ReadValues(std::istream& in) {
    string line;
    std::getline(in, line);
    std::istringstream ls(line);
    vector<double> v;
    double d;
    while (ls >> d) v.push_back(d);
    return v;
}

// Reads the plain text form. A forced layer puts every element in it; otherwise "Layer" lines
// decide, and elements before any go to the current layer.
static vector<Element> ParseText(Xy* xy, const string& text, const string& forcedLayer) {
    vector<Element> out;
    std::istringstream in(text);
    string line, layer = forcedLayer;
    while (std::getline(in, line)) {
        if (!line.empty() && line.back() == '\r') line.pop_back();
        std::istringstream ls(line);
        string key;
        ls >> key;
        Element e;
        e.layer = layer;
        if (key == "Layer") {
            int status = 0;
            ls >> status;
            string name = Rest(ls);
            if (!forcedLayer.empty()) continue;
            layer = AddLayer(xy, name);
            FindLayer(xy, layer)->status = status;
        } else if (key == "Point") {
            Node n{};
            ls >> n.x >> n.y >> n.z;
            e.type = TYPE_POINT;
            e.nodes.push_back(n);
            e.name = Rest(ls);
            out.push_back(e);
        } else if (key == "Curve") {
            e.type = TYPE_CURVE;
            e.name = Rest(ls);
            while (std::getline(in, line) && line.compare(0, 3, "End") != 0) {
                std::istringstream ns(line);
                Node n{};
                ns >> n.x >> n.y;
                e.hasZ = static_cast<bool>(ns >> n.z);
                if (!e.hasZ) n.z = 0;
                e.nodes.push_back(n);
            }
            out.push_back(e);
        } else if (key == "Mesh") {
            e.type = TYPE_MESH;
            ls >> e.version >> e.rows >> e.columns;
            e.name = Rest(ls);
            e.mx = ReadValues(in);
            e.my = ReadValues(in);
            e.mz = ReadValues(in);
            out.push_back(e);
        }
    }
    return out;
}

static int LoadText(Xy* xy, const string& text, const string& forcedLayer, size_t at) {
    vector<Element> parsed = ParseText(xy, text, forcedLayer);
    for (auto& e : parsed) Insert(xy, e, at++);
    return (int)parsed.size();
}

static bool ReadFile(const char* path, string& text) {
    std::ifstream f(path, std::ios::binary);
    if (!f) return false;
    std::stringstream ss;
    ss << f.rdbuf();
    text = ss.str();
    return true;
}

static bool Open(Xy* xy, const char* path) {
    string text;
    if (!ReadFile(path, text)) return false;
    *xy = Xy();
    LoadText(xy, text, "", 0);
    xy->path = path;
    xy->modified = false;
    return true;
}

static bool Save(Xy* xy, const char* path) {
    std::ofstream f(path, std::ios::binary);
    if (!f) return false;
    f << DocumentText(xy);
    xy->path = path;
    xy->modified = false;
    return true;
}

static bool Merge(Xy* xy, const char* path, size_t at) {
    string text;
    if (!ReadFile(path, text)) return false;
    LoadText(xy, text, "", at);
    return true;
}

// ---------------------------------------------------------------- handles
EXPORT void* XyCreate() { return new Xy(); }
EXPORT BOOL DestroyXy(void* pXy) { delete X(pXy); return 1; }

static void* NewView(Xy* xy) { return new View{xy ? xy : new Xy(), xy == nullptr}; }
EXPORT void* CreateView() { return NewView(nullptr); }
EXPORT void* CreateWellPoleView() { return NewView(nullptr); }
EXPORT void* CreateWellSectionView() { return NewView(nullptr); }
EXPORT void* CreateViewByXy(void* pXy) { return NewView(X(pXy)); }
EXPORT void* CreateViewWithDC(void*, int l, int t, int r, int b) {
    View* v = V(NewView(nullptr));
    v->sl = l, v->st = t, v->sr = r, v->sb = b;
    return v;
}
EXPORT void* CreateViewWithXyDC(void* pXy, void* hdc, int l, int t, int r, int b) {
    View* v = V(CreateViewWithDC(hdc, l, t, r, b));
    delete v->xy;
    v->xy = X(pXy), v->ownsXy = false;
    return v;
}
EXPORT void DestroyView(void* p) {
    if (V(p)->ownsXy) delete V(p)->xy;
    delete V(p);
}
EXPORT void* GetDrawerXy(void* p) { return V(p)->xy; }
EXPORT BOOL OpenXy(void* p, void* pXy, BOOL merge) {
    View* v = V(p);
    if (merge) {
        LoadText(v->xy, DocumentText(X(pXy)), "", v->xy->elements.size());
        return 1;
    }
    if (v->ownsXy) delete v->xy;
    v->xy = X(pXy), v->ownsXy = false;
    return 1;
}

// ---------------------------------------------------------------- layers
static string LayersText(Xy* xy, bool withStatus) {
    string s;
    for (auto& l : xy->layers) s += l.name + (withStatus ? "," + std::to_string(l.status) : "") + "\n";
    return s;
}
EXPORT void GetLayers(void* p, char** str, int* len, BOOL withStatus) {
    *str = Dup(LayersText(V(p)->xy, withStatus), len);
}
EXPORT BOOL XyGetLayers(void* pXy, int64_t* buff, int* len, BOOL withStatus) {
    *buff = (int64_t)Dup(LayersText(X(pXy), withStatus), len);
    return 1;
}
EXPORT void FindAddLayer(void* p, const char* name, BOOL doActive) {
    string layer = AddLayer(V(p)->xy, name);
    if (doActive) V(p)->xy->current = layer;
}
EXPORT BOOL XyAddLayer(void* pXy, const char* name) { AddLayer(X(pXy), name); return 1; }
EXPORT void* GetCurrentLayer(void* p) { return BStr(V(p)->xy->current); }
EXPORT void SetCurrentLayer(void* p, const char* name) { V(p)->xy->current = AddLayer(V(p)->xy, name); }
EXPORT int GetLayerState(void* p, const char* name) {
    Layer* l = FindLayer(V(p)->xy, name);
    return l ? l->status : -1;
}
EXPORT void SetLayerState(void* p, const char* name, int status) {
    if (Layer* l = FindLayer(V(p)->xy, name)) l->status = status, V(p)->xy->modified = true;
}
EXPORT void SetLayersState(void* p, const char** names, int n, int status) {
    for (int i = 0; i < n; i++) SetLayerState(p, names[i], status);
}

static void RenameLayers(Xy* xy, const string& from, const string& to) {
    for (auto& l : xy->layers)
        if (InLayer(l.name, from, true)) l.name = to + l.name.substr(from.size());
    for (auto& e : xy->elements)
        if (InLayer(e.layer, from, true)) e.layer = to + e.layer.substr(from.size());
    if (InLayer(xy->current, from, true)) xy->current = to + xy->current.substr(from.size());
    xy->modified = true;
}
EXPORT void LayerRename(void* p, const char* from, const char* to) { RenameLayers(V(p)->xy, from, to); }
EXPORT BOOL XyMoveLayerUnderTargetLayer(void* pXy, const char* layer, const char* parent) {
    string name = layer;
    if (!FindLayer(X(pXy), name)) return 0;
    size_t cut = name.find_last_of("\\/");
    string leaf = cut == string::npos ? name : name.substr(cut + 1);
    RenameLayers(X(pXy), name, *parent ? string(parent) + "\\" + leaf : leaf);
    return 1;
}

static void DeleteElements(Xy* xy, const string& layer, bool withSub) {
    auto& els = xy->elements;
    els.erase(std::remove_if(els.begin(), els.end(), [&](const Element& e) { return InLayer(e.layer, layer, withSub); }),
              els.end());
    xy->modified = true;
}
static void DeleteLayers(Xy* xy, const string& layer, bool withSub) {
    DeleteElements(xy, layer, withSub);
    auto& ls = xy->layers;
    ls.erase(std::remove_if(ls.begin(), ls.end(), [&](const Layer& l) { return InLayer(l.name, layer, withSub); }), ls.end());
    if (InLayer(xy->current, layer, withSub)) xy->current = ls.empty() ? "" : ls.front().name;
}
EXPORT void DeleteLayer(void* p, const char** layers, int n, BOOL withSub) {
    for (int i = 0; i < n; i++) DeleteLayers(V(p)->xy, layers[i], withSub);
}
EXPORT void XyDeleteLayer(void* pXy, const char16_t** layers, int n, BOOL withSub) {
    for (int i = 0; i < n; i++) DeleteLayers(X(pXy), Utf16ToUtf8(layers[i]), withSub);
}
EXPORT void XyDeleteLayerElement(void* pXy, const char* layer, BOOL withSub) { DeleteElements(X(pXy), layer, withSub); }
// Moves the elements of one layer to another; returns how many moved.
EXPORT int Layer_ChangeLayer(void* p, const char* from, const char* to) {
    string target = AddLayer(V(p)->xy, to);
    int n = 0;
    for (auto& e : V(p)->xy->elements)
        if (e.layer == from) e.layer = target, n++;
    return n;
}

// ---------------------------------------------------------------- elements
static Element MakePoint(const char* layer, const char* name, double x, double y, double z) {
    Element e;
    e.type = TYPE_POINT, e.layer = layer ? layer : "", e.name = name ? name : "";
    e.nodes.push_back({x, y, z});
    return e;
}
EXPORT int64_t AddPoint(void* p, Point2D pt, const char* layer) { return Append(V(p)->xy, MakePoint(layer, pt.name, pt.x, pt.y, 0)); }
EXPORT int AddPoints(void* p, const Point2D* pts, int n, const char* layer) {
    for (int i = 0; i < n; i++) Append(V(p)->xy, MakePoint(layer, pts[i].name, pts[i].x, pts[i].y, 0));
    return n;
}
EXPORT BOOL XyAddPoint(void* pXy, const char* layer, const char* name, double x, double y, double z) {
    Append(X(pXy), MakePoint(layer, name, x, y, z));
    return 1;
}
static Element MakeCurve(const char* layer, const char* name) {
    Element e;
    e.type = TYPE_CURVE, e.layer = layer ? layer : "", e.name = name ? name : "";
    return e;
}
// Returns the new curve's position.
EXPORT int AddCurve(void* p, const double* xy, int n, const char* name, const char* layer) {
    Element e = MakeCurve(layer, name);
    for (int i = 0; i < n; i++) e.nodes.push_back({xy[2 * i], xy[2 * i + 1], 0});
    return (int)Append(V(p)->xy, e);
}
EXPORT BOOL XyCurveAdd(void* pXy, const char* layer, const char* name, const double* x, const double* y, const double* z,
                       BOOL hasZ, int n) {
    Element e = MakeCurve(layer, name);
    e.hasZ = hasZ;
    for (int i = 0; i < n; i++) e.nodes.push_back({x[i], y[i], hasZ ? z[i] : 0});
    Append(X(pXy), e);
    return 1;
}
EXPORT int AddBufferData(void* p, const char* data) { return LoadText(V(p)->xy, data, "", V(p)->xy->elements.size()); }
EXPORT int XyAddBufferData(void* pXy, const char* data) { return LoadText(X(pXy), data, "", X(pXy)->elements.size()); }
EXPORT BOOL XyInsertDataBottom(void* pXy, const char* data, int len, const char* newLayer) {
    string layer = AddLayer(X(pXy), newLayer);
    return LoadText(X(pXy), string(data, len), layer, 0) > 0;
}

static int CurvesText(Xy* xy, const string& layer, bool withChild, string& text) {
    int n = 0;
    for (auto& e : xy->elements)
        if (e.type == TYPE_CURVE && InLayer(e.layer, layer, withChild)) text += ElementText(e), n++;
    return n;
}
// The view's form is read as GBK, the Xy's as the system charset.
EXPORT int Layer_GetCurves(void* p, const char* layer, char** str, int* len) {
    string text;
    int n = CurvesText(V(p)->xy, layer, true, text);
    *str = Dup(Convert(text, "GB2312", "UTF-8"), len);
    return n;
}
EXPORT int XyLayer_GetCurves(void* pXy, const char* layer, char** str, int* len, BOOL withChild) {
    string text;
    int n = CurvesText(X(pXy), layer, withChild, text);
    *str = Dup(text, len);
    return n;
}

static string Positions(const vector<int64_t>& positions) {
    string s;
    for (size_t i = 0; i < positions.size(); i++) s += (i ? "," : "") + std::to_string(positions[i]);
    return s;
}
EXPORT void* XyListAllElements(void* pXy) {
    vector<int64_t> all;
    for (auto& e : X(pXy)->elements) all.push_back(e.pos);
    return BStr(Positions(all));
}

static BOOL ElementBuffer(Xy* xy, int64_t pos, int64_t* buff, int* len) {
    Element* e = FindElement(xy, pos);
    if (!e) return 0;
    *buff = (int64_t)Dup(ElementText(*e), len);
    return 1;
}
EXPORT BOOL XyGetElementByPosition(void* pXy, int64_t* buff, int* len, int64_t pos) { return ElementBuffer(X(pXy), pos, buff, len); }
EXPORT BOOL Select_GetElementByPosition(void* p, int64_t* buff, int* len, int64_t pos, BOOL) {
    return ElementBuffer(V(p)->xy, pos, buff, len);
}
// Replaces the element at the position with the one the text holds; layer and position stay.
EXPORT BOOL XySetElement(void* pXy, const char* buff, int len, int64_t pos) {
    Element* e = FindElement(X(pXy), pos);
    vector<Element> parsed = ParseText(X(pXy), string(buff, len), e ? e->layer : "");
    if (!e || parsed.empty()) return 0;
    parsed[0].layer = e->layer, parsed[0].pos = pos;
    *e = parsed[0];
    X(pXy)->modified = true;
    return 1;
}

static string Lower(string s) {
    std::transform(s.begin(), s.end(), s.begin(), ::tolower);
    return s;
}
// Positions of the elements whose name holds the text (or is it, for a whole word), ending in a
// newline; empty when none.
static void* Search(Xy* xy, const char* text, bool ignoreCase, bool whole) {
    string wanted = ignoreCase ? Lower(text) : text;
    vector<int64_t> found;
    for (auto& e : xy->elements) {
        string name = ignoreCase ? Lower(e.name) : e.name;
        if (whole ? name == wanted : name.find(wanted) != string::npos) found.push_back(e.pos);
    }
    return BStr(found.empty() ? "" : Positions(found) + "\n");
}
EXPORT void* SearchElement(void* p, const char* t, BOOL ic, BOOL whole) { return Search(V(p)->xy, t, ic, whole); }
EXPORT void* XySearchElement(void* pXy, const char* t, BOOL ic, BOOL whole) { return Search(X(pXy), t, ic, whole); }

template <class F>
static BOOL SelectPositions(Xy* xy, F keep, int64_t** arr, int* size) {
    vector<int64_t> found;
    for (auto& e : xy->elements)
        if (keep(e)) found.push_back(e.pos);
    *arr = (int64_t*)malloc(sizeof(int64_t) * (found.size() + 1));
    std::copy(found.begin(), found.end(), *arr);
    *size = (int)found.size();
    return 1;
}
EXPORT BOOL XySearchElementByType(void* pXy, int type, int64_t** arr, int* size) {
    return SelectPositions(X(pXy), [&](const Element& e) { return e.type == type; }, arr, size);
}
EXPORT BOOL XySearchElementByLayer(void* pXy, const char* layer, int64_t** arr, int* size) {
    return SelectPositions(X(pXy), [&](const Element& e) { return e.layer == layer; }, arr, size);
}
EXPORT BOOL XySearchElementExcludingType(void* pXy, const int* types, int n, int64_t** arr, int* size) {
    return SelectPositions(X(pXy), [&](const Element& e) { return std::find(types, types + n, e.type) == types + n; }, arr, size);
}

EXPORT BOOL XyFindPointByName(void* pXy, const char* name, char** buff, int* len) {
    for (auto& e : X(pXy)->elements)
        if (e.type == TYPE_POINT && e.name == name) {
            *buff = Dup(ElementText(e), len);
            return 1;
        }
    return 0;
}
static BOOL FindPoint(Xy* xy, int64_t* pos, const char* name, double x, double y, const char* layer) {
    for (auto& e : xy->elements)
        if (e.type == TYPE_POINT && e.name == name && e.layer == layer && std::fabs(e.nodes[0].x - x) < 1e-6 &&
            std::fabs(e.nodes[0].y - y) < 1e-6) {
            *pos = e.pos;
            return 1;
        }
    return 0;
}
EXPORT BOOL XyFindPointByInfo(void* pXy, int64_t* pos, const char* n, double x, double y, const char* l) { return FindPoint(X(pXy), pos, n, x, y, l); }
EXPORT void FindPointByInfo(void* p, int64_t* pos, const char* n, double x, double y, const char* l) { FindPoint(V(p)->xy, pos, n, x, y, l); }

template <class F>
static int DeleteWhere(Xy* xy, F match) {
    size_t before = xy->elements.size();
    auto& els = xy->elements;
    els.erase(std::remove_if(els.begin(), els.end(), match), els.end());
    xy->modified |= els.size() != before;
    return (int)(before - els.size());
}
EXPORT int SigmaDeleteElementByPosition(void* p, const int64_t* pos, int n) {
    return DeleteWhere(V(p)->xy, [&](const Element& e) { return std::find(pos, pos + n, e.pos) != pos + n; });
}
EXPORT int SigmaDeleteElement(void* p, const char* layer, const char* name) {
    return DeleteWhere(V(p)->xy, [&](const Element& e) { return e.layer == layer && e.name == name; });
}
EXPORT int GetElementCount(void* p) { return (int)V(p)->xy->elements.size(); }
EXPORT int XyGetElementType(void* p, int64_t pos) {
    Element* e = FindElement(V(p)->xy, pos);
    return e ? e->type : 0;
}
EXPORT double XyGetCurveLength(void* pXy, int64_t pos) {
    Element* e = FindElement(X(pXy), pos);
    double len = 0;
    for (size_t i = 1; e && i < e->nodes.size(); i++)
        len += std::hypot(e->nodes[i].x - e->nodes[i - 1].x, e->nodes[i].y - e->nodes[i - 1].y);
    return len;
}

// ---------------------------------------------------------------- selection
EXPORT void ActiveElements(void* p, const int64_t* pos, int n) { V(p)->selection.assign(pos, pos + n); }
EXPORT int SelectGetCount(void* p) { return (int)V(p)->selection.size(); }

static bool Inside(const vector<Node>& polygon, const Node& pt) {
    bool in = false;
    for (size_t i = 0, j = polygon.size() - 1; i < polygon.size(); j = i++) {
        const Node &a = polygon[i], &b = polygon[j];
        if ((a.y > pt.y) != (b.y > pt.y) && pt.x < (b.x - a.x) * (pt.y - a.y) / (b.y - a.y) + a.x) in = !in;
    }
    return in;
}
// The first selected curve is the range. Selects the elements (of the type, when one is given)
// with at least the factor of their nodes inside it; returns how many.
static int SelectInRange(View* v, int type, double factor) {
    Element* range = nullptr;
    for (int64_t pos : v->selection)
        if (Element* e = FindElement(v->xy, pos))
            if (e->type == TYPE_CURVE && e->nodes.size() > 2) {
                range = e;
                break;
            }
    if (!range) return 0;
    vector<int64_t> selected;
    for (auto& e : v->xy->elements) {
        if (&e == range || e.nodes.empty() || (type && e.type != type)) continue;
        size_t in = std::count_if(e.nodes.begin(), e.nodes.end(), [&](const Node& n) { return Inside(range->nodes, n); });
        if (in >= factor * e.nodes.size() - 1e-9) selected.push_back(e.pos);
    }
    v->selection = selected;
    return (int)selected.size();
}
EXPORT int SelectInCurveRange(void* p) { return SelectInRange(V(p), 0, 1); }
EXPORT int SelectInCurveRangeEx(void* p, double factor) { return SelectInRange(V(p), 0, factor); }
EXPORT int SelectTypeInCurveRange(void* p, int type) { return SelectInRange(V(p), type, 1); }
EXPORT int SelectTypeInCurveRangeEx(void* p, int type, double factor) { return SelectInRange(V(p), type, factor); }

// ---------------------------------------------------------------- ranges
struct Range {
    double minX = HUGE_VAL, minY = HUGE_VAL, maxX = -HUGE_VAL, maxY = -HUGE_VAL;
    void Add(double x, double y) { minX = std::min(minX, x), maxX = std::max(maxX, x), minY = std::min(minY, y), maxY = std::max(maxY, y); }
    void Add(const Element& e) {
        for (auto& n : e.nodes) Add(n.x, n.y);
        if (!e.mx.empty() && !e.my.empty()) Add(e.mx.front(), e.my.front()), Add(e.mx.back(), e.my.back());
    }
    bool Empty() const { return minX > maxX; }
};
static Range MapRange(Xy* xy) {
    Range r;
    for (auto& e : xy->elements) r.Add(e);
    return r;
}
EXPORT void GetMapRange(void* p, double* l, double* t, double* r, double* b) {
    Range m = MapRange(V(p)->xy);
    if (!m.Empty()) *l = m.minX, *t = m.maxY, *r = m.maxX, *b = m.minY;
}
EXPORT BOOL GetMapSize(void* pXy, double* xMin, double* yMin, double* xMax, double* yMax) {
    Range m = MapRange(X(pXy));
    if (m.Empty()) return 0;
    *xMin = m.minX, *yMin = m.minY, *xMax = m.maxX, *yMax = m.maxY;
    return 1;
}
EXPORT BOOL XyGetRange(void* pXy, int64_t pos, double* l, double* t, double* r, double* b) {
    Element* e = FindElement(X(pXy), pos);
    if (!e) return 0;
    Range m;
    m.Add(*e);
    *l = m.minX, *t = m.maxY, *r = m.maxX, *b = m.minY;
    return 1;
}
EXPORT BOOL XyGetElementsRange(void* pXy, const int64_t* pos, int n, double* minX, double* minY, double* maxX, double* maxY) {
    Range m;
    for (int i = 0; i < n; i++)
        if (Element* e = FindElement(X(pXy), pos[i])) m.Add(*e);
    if (m.Empty()) return 0;
    *minX = m.minX, *minY = m.minY, *maxX = m.maxX, *maxY = m.maxY;
    return 1;
}

// ---------------------------------------------------------------- files
EXPORT BOOL NewDocument(void* p, const char* file) {
    *V(p)->xy = Xy();
    V(p)->xy->path = file ? file : "";
    return 1;
}
EXPORT BOOL OpenDocument(void* p, const char* file, BOOL) { return Open(V(p)->xy, file); }
EXPORT BOOL XyOpenFile(void* pXy, const char* file, BOOL) { return Open(X(pXy), file); }
EXPORT BOOL SaveDocument(void* p, const char* file) { return Save(V(p)->xy, file && *file ? file : V(p)->xy->path.c_str()); }
EXPORT BOOL XySaveAs(void* pXy, const char* file, int) { return Save(X(pXy), file); }
EXPORT BOOL XyMerge(void* pXy, const char* file) { return Merge(X(pXy), file, X(pXy)->elements.size()); }
EXPORT BOOL XyInsertFileAfter(void* pXy, const char* file, int64_t pos) {
    auto& els = X(pXy)->elements;
    auto it = std::find_if(els.begin(), els.end(), [&](const Element& e) { return e.pos == pos; });
    return it != els.end() && Merge(X(pXy), file, it - els.begin() + 1);
}
EXPORT BOOL ReloadFile(void* p) {
    string path = V(p)->xy->path;
    return Open(V(p)->xy, path.c_str());
}
EXPORT void GetDocumentFilePath(void* p, char** str) { *str = Dup(V(p)->xy->path); }
EXPORT int Sigma_IsDocumentModified(void* p) { return V(p)->xy->modified ? 1 : 0; }
EXPORT void Sigma_SetDocumentModified(void* p, BOOL modified) { V(p)->xy->modified = modified; }
EXPORT void* XyToDfdString(void* pXy) { return BStr(DocumentText(X(pXy))); }
EXPORT void WriteXy2DFD(void* pXy, char** str, int* len) { *str = Dup(Convert(DocumentText(X(pXy)), "GB2312", "UTF-8"), len); }
EXPORT void CreateXyFromDFD(const char* data, int len, void** newXy) {
    Xy* xy = new Xy();
    LoadText(xy, string(data, len), "", 0);
    xy->modified = false;
    *newXy = xy;
}

// ---------------------------------------------------------------- view: a world window over the screen rectangle
static double ScaleX(View* v) { return (v->wr - v->wl) / std::max(1, v->sr - v->sl); }
static double ScaleY(View* v) { return (v->wt - v->wb) / std::max(1, v->sb - v->st); }
static void ScreenRect(View* v, int l, int t, int r, int b) { v->sl = l, v->st = t, v->sr = r, v->sb = b; }
EXPORT void Initialize(void* p, void*, int x, int y, int w, int h) { ScreenRect(V(p), x, y, x + w, y + h); }
EXPORT void SetViewRect(void* p, int l, int t, int r, int b) { ScreenRect(V(p), l, t, r, b); }
EXPORT void SetDC(void* p, void*, int l, int t, int r, int b) { ScreenRect(V(p), l, t, r, b); }
EXPORT void GetRealViewRect(void* p, double* l, double* t, double* r, double* b) { *l = V(p)->wl, *t = V(p)->wt, *r = V(p)->wr, *b = V(p)->wb; }
EXPORT void SetRealViewRect(void* p, double l, double t, double r, double b) { V(p)->wl = l, V(p)->wt = t, V(p)->wr = r, V(p)->wb = b; }

// Sets the window to one scale for both axes, centred on (cx, cy).
static void Window(View* v, double cx, double cy, double scale) {
    double w = scale * (v->sr - v->sl) / 2, h = scale * (v->sb - v->st) / 2;
    v->wl = cx - w, v->wr = cx + w, v->wt = cy + h, v->wb = cy - h;
}
EXPORT void ViewExtend(void* p) {
    View* v = V(p);
    Range m = MapRange(v->xy);
    if (m.Empty()) return;
    double scale = std::max((m.maxX - m.minX) / std::max(1, v->sr - v->sl), (m.maxY - m.minY) / std::max(1, v->sb - v->st));
    Window(v, (m.minX + m.maxX) / 2, (m.minY + m.maxY) / 2, scale > 0 ? scale : 1);
}
static void ToWorld(View* v, int sx, int sy, double* wx, double* wy) {
    *wx = v->wl + (sx - v->sl) * ScaleX(v);
    *wy = v->wt - (sy - v->st) * ScaleY(v);
}
// Zooms by the factor, keeping the world point under (sx, sy) where it is on the screen.
static void Zoom(View* v, int sx, int sy, double factor) {
    double wx, wy;
    ToWorld(v, sx, sy, &wx, &wy);
    v->wl = wx - (wx - v->wl) / factor, v->wr = wx + (v->wr - wx) / factor;
    v->wt = wy + (v->wt - wy) / factor, v->wb = wy - (wy - v->wb) / factor;
}
static int CenterX(View* v) { return (v->sl + v->sr) / 2; }
static int CenterY(View* v) { return (v->st + v->sb) / 2; }
EXPORT void ViewEnlarge(void* p) { Zoom(V(p), CenterX(V(p)), CenterY(V(p)), 2); }
EXPORT void ViewReduce(void* p) { Zoom(V(p), CenterX(V(p)), CenterY(V(p)), 0.5); }
EXPORT void ViewEnlargeByMousePoint(void* p, int x, int y) { Zoom(V(p), x, y, 2); }
EXPORT void ViewReduceByMousePoint(void* p, int x, int y) { Zoom(V(p), x, y, 0.5); }
// Centres the window on the world point under the mouse.
EXPORT void ViewPanTo(void* p, int x, int y) {
    View* v = V(p);
    double wx, wy, cx, cy;
    ToWorld(v, x, y, &wx, &wy);
    ToWorld(v, CenterX(v), CenterY(v), &cx, &cy);
    v->wl += wx - cx, v->wr += wx - cx, v->wt += wy - cy, v->wb += wy - cy;
}
EXPORT int Sigma_WorldToScreen(void* p, double wx, double wy, int* cx, int* cy) {
    View* v = V(p);
    *cx = v->sl + (int)std::lround((wx - v->wl) / ScaleX(v));
    *cy = v->st + (int)std::lround((v->wt - wy) / ScaleY(v));
    return 0;
}
EXPORT int Sigma_ScreenToWorld(void* p, int sx, int sy, double* wx, double* wy) {
    ToWorld(V(p), sx, sy, wx, wy);
    return 0;
}
EXPORT double GetRealWidth(void* p, int w) { return w * ScaleX(V(p)); }
EXPORT double GetRealHeight(void* p, int h) { return h * ScaleY(V(p)); }
EXPORT int GetScreenWidth(void* p, double w) { return (int)std::lround(w / ScaleX(V(p))); }
EXPORT int GetScreenHeight(void* p, double h) { return (int)std::lround(h / ScaleY(V(p))); }
EXPORT void GetScaleSize(void* p, double* sx, double* sy) { *sx = ScaleX(V(p)), *sy = ScaleY(V(p)); }
// Keeps the top left corner and sets the world units per pixel.
EXPORT void SetScaleSize(void* p, double sx, double sy) {
    View* v = V(p);
    v->wr = v->wl + sx * (v->sr - v->sl), v->wb = v->wt - sy * (v->sb - v->st);
}

// ---------------------------------------------------------------- meshes, as given
static Element* FirstMesh(Xy* xy) {
    for (auto& e : xy->elements)
        if (e.type == TYPE_MESH) return &e;
    return nullptr;
}
EXPORT bool XyAddMesh(void* pXy, const char* layer, const MeshMetadata* meta, const double* x, const double* y, const double* z) {
    Element e;
    e.type = TYPE_MESH, e.layer = layer, e.version = meta->version, e.rows = meta->rows, e.columns = meta->columns;
    e.mx.assign(x, x + e.rows), e.my.assign(y, y + e.columns), e.mz.assign(z, z + e.rows * e.columns);
    Append(X(pXy), e);
    return true;
}
EXPORT int64_t XyCreateMesh(void* pXy, const char* layer, const double* values, double xMin, double yMin, int xCount,
                            int yCount, double stepX, double stepY, double zMin, double) {
    Element e;
    e.type = TYPE_MESH, e.layer = layer, e.rows = xCount, e.columns = yCount;
    for (int i = 0; i < xCount; i++) e.mx.push_back(xMin + i * stepX);
    for (int j = 0; j < yCount; j++) e.my.push_back(yMin + j * stepY);
    for (int k = 0; k < xCount * yCount; k++) e.mz.push_back(values ? values[k] : zMin);
    return Append(X(pXy), e);
}
static double* Copy(const vector<double>& v) {
    double* p = (double*)malloc(sizeof(double) * (v.size() + 1));
    std::copy(v.begin(), v.end(), p);
    return p;
}
EXPORT bool XyGetMesh(void* pXy, MeshMetadata* meta, double** x, double** y, double** z) {
    Element* m = FirstMesh(X(pXy));
    if (!m) return false;
    *meta = {m->version, m->rows, m->columns};
    *x = Copy(m->mx), *y = Copy(m->my), *z = Copy(m->mz);
    return true;
}
EXPORT BOOL XyGetMeshData(void* pXy, double* xMin, double* yMin, int* xNum, int* yNum, double* xStep, double* yStep,
                          int64_t* values, double* zMin, double* zMax) {
    Element* m = FirstMesh(X(pXy));
    if (!m || m->mx.empty() || m->my.empty() || m->mz.empty()) return 0;
    *xMin = m->mx[0], *yMin = m->my[0], *xNum = m->rows, *yNum = m->columns;
    *xStep = m->rows > 1 ? m->mx[1] - m->mx[0] : 0, *yStep = m->columns > 1 ? m->my[1] - m->my[0] : 0;
    *values = (int64_t)Copy(m->mz);
    *zMin = *std::min_element(m->mz.begin(), m->mz.end()), *zMax = *std::max_element(m->mz.begin(), m->mz.end());
    return 1;
}
static size_t Nearest(const vector<double>& axis, double v) {
    size_t best = 0;
    for (size_t i = 1; i < axis.size(); i++)
        if (std::fabs(axis[i] - v) < std::fabs(axis[best] - v)) best = i;
    return best;
}
// The z of the nearest node.
EXPORT double Mesh_GetZ(void* pXy, double x, double y) {
    Element* m = FirstMesh(X(pXy));
    if (!m || m->mz.empty()) return 0;
    return m->mz[Nearest(m->mx, x) * m->columns + Nearest(m->my, y)];
}

// ---------------------------------------------------------------- well pole
static const char* EmptyTable = "{\"dataType\":\"\",\"columnName\":[],\"data\":[]}";

EXPORT void* CreateNewWell(void* p, const char* name, double top, double bottom, double ratio, const char*) {
    uint64_t h = nextWellHandle++;
    wells[h] = Well{name, top, bottom, ratio, 0, {}, {}};
    V(p)->selectedWell = h;
    return (void*)h;
}
EXPORT BOOL GetSelectedWell(void* p, uint64_t* well) {
    *well = V(p)->selectedWell;
    return *well != 0;
}
static void* CopyBytes(const void* data, size_t n) {
    void* p = malloc(n + 1);
    memcpy(p, data, n);
    return p;
}
EXPORT BOOL AddTrackAfterSelectedWellObject(void* p, const int* types, int n, void** handles, void** typeArr, int* count) {
    auto it = wells.find(V(p)->selectedWell);
    if (it == wells.end()) return 0;
    vector<uint64_t> added;
    for (int i = 0; i < n; i++) {
        uint64_t h = nextWellHandle++;
        wells[h] = Well{"", 0, 0, 0, it->first, {}, {}};
        it->second.tracks.push_back(h), it->second.types.push_back(types[i]), added.push_back(h);
    }
    *handles = CopyBytes(added.data(), added.size() * 8);
    *typeArr = CopyBytes(types, n * 4);
    *count = n;
    return 1;
}
EXPORT BOOL GetWellTracks(void* p, uint64_t well, void** handles, void** types, int* count, char** refs, int* refLen,
                          char** numbers, int* numLen, char** refTypes, int* refTypeLen) {
    auto it = wells.find(well);
    if (it == wells.end()) return 0;
    Well& w = it->second;
    *handles = CopyBytes(w.tracks.data(), w.tracks.size() * 8);
    *types = CopyBytes(w.types.data(), w.types.size() * 4);
    *count = (int)w.tracks.size();
    *refs = Dup(string(w.tracks.empty() ? 0 : w.tracks.size() - 1, '|'), refLen);
    *numbers = Dup("", numLen), *refTypes = Dup("", refTypeLen);
    return 1;
}
EXPORT BOOL GetWellBaseObjectParent(uint64_t obj, uint64_t* parent) {
    auto it = wells.find(obj);
    if (it == wells.end() || !it->second.parent) return 0;
    *parent = it->second.parent;
    return 1;
}
// A well's attributes as the GBK XML that GetWellBaseInfo reads.
EXPORT BOOL GetWellObjectAttributesXml(uint64_t obj, int, int, char** xml, int* len) {
    auto it = wells.find(obj);
    if (it == wells.end() || it->second.parent) return 0;
    Well& w = it->second;
    string text = "<Pcg><Head WellName=\"" + w.name + "\"/><Styles DepthScale=\"" + Num(w.ratio) + "\" Top=\"" + Num(w.top) +
                  "\" Bottom=\"" + Num(w.bottom) + "\"/></Pcg>";
    *xml = Dup(Convert(text, "GB2312", "UTF-8"), len);
    return 1;
}

static BOOL SetJson(const string& key, const char* json, int len) {
    jsonStore[key] = string(json, len);
    return 1;
}
static BOOL GetJson(const string& key, const char* empty, char** json, int* len) {
    auto it = jsonStore.find(key);
    *json = Dup(it == jsonStore.end() ? empty : it->second, len);
    return 1;
}
static string Key(const char* kind, uint64_t h, int type = 0, int ttype = 0) {
    return string(kind) + ":" + std::to_string(h) + ":" + std::to_string(type) + ":" + std::to_string(ttype);
}
EXPORT BOOL SetWellTrackDataJson(void*, uint64_t t, const char* j, int n) { return SetJson(Key("track", t), j, n); }
// Only a track (a well object with a parent) has track data.
EXPORT BOOL GetWellTrackDataJson(void*, uint64_t t, char** j, int* n) {
    uint64_t well;
    if (!GetWellBaseObjectParent(t, &well)) return 0;
    return GetJson(Key("track", t), EmptyTable, j, n);
}
EXPORT BOOL SetWellTrajectoryDatasJson(uint64_t w, const char* j, int n) { return SetJson(Key("trajectory", w), j, n); }
EXPORT BOOL GetWellTrajectoryDatasJson(uint64_t w, char** j, int* n) { return GetJson(Key("trajectory", w), EmptyTable, j, n); }
EXPORT BOOL SetWellObjectAttributesJson(void*, uint64_t o, int type, int ttype, const char* j, int n) {
    return SetJson(Key("attributes", o, type, ttype), j, n);
}
EXPORT BOOL GetWellObjectAttributesJson(void*, uint64_t o, int type, int ttype, char** j, int* n) {
    return GetJson(Key("attributes", o, type, ttype), "{}", j, n);
}

// ---------------------------------------------------------------- drawing: blank images
typedef int (*GdipCreateBitmapFromScan0Fn)(int, int, int, int, void*, void**);
typedef int (*GdipDisposeImageFn)(void*);
typedef int (*GdiplusStartupFn)(uintptr_t*, const void*, void*);
static void* Gdiplus(const char* name) {
    static void* lib = nullptr;
    if (!lib) {
        lib = dlopen("libgdiplus.so.0", RTLD_NOW);
        struct { uint32_t version; void* callback; BOOL noThread, noCodecs; } input = {1, nullptr, 0, 0};
        uintptr_t token;
        if (lib) ((GdiplusStartupFn)dlsym(lib, "GdiplusStartup"))(&token, &input, nullptr);
    }
    return lib ? dlsym(lib, name) : nullptr;
}
// An HBITMAP under Mono is a libgdiplus bitmap; this one is blank (transparent).
static void* BlankBitmap(int width, int height) {
    auto create = (GdipCreateBitmapFromScan0Fn)Gdiplus("GdipCreateBitmapFromScan0");
    void* bitmap = nullptr;
    if (create && width > 0 && height > 0) create(width, height, 0, 0x26200A /* 32bppARGB */, nullptr, &bitmap);
    return bitmap;
}
EXPORT void* GetBitmap(void*, int width, int height, int) { return BlankBitmap(width, height); }
EXPORT void* DrawImageBmp(void* p, double, double, double, double) { return BlankBitmap(V(p)->sr - V(p)->sl, V(p)->sb - V(p)->st); }
EXPORT void DeleteHBITMAP(void* bitmap) {
    auto dispose = (GdipDisposeImageFn)Gdiplus("GdipDisposeImage");
    if (bitmap && dispose) dispose(bitmap);
}
// Writes a white 24-bit BMP of the asked size.
EXPORT BOOL ExportImageFile(void*, const char* file, int width, int height, int) {
    if (width <= 0 || height <= 0) return 0;
    uint32_t row = (width * 3 + 3) & ~3u, size = 54 + row * height;
    uint8_t header[54] = {'B', 'M'};
    auto put = [&](int at, uint32_t v, int n) { for (int i = 0; i < n; i++) header[at + i] = (uint8_t)(v >> (8 * i)); };
    put(2, size, 4), put(10, 54, 4), put(14, 40, 4), put(18, width, 4), put(22, height, 4), put(26, 1, 2), put(28, 24, 2);
    put(34, row * height, 4);
    std::ofstream f(file, std::ios::binary);
    if (!f) return 0;
    f.write((const char*)header, 54);
    f << string(row * height, (char)0xFF);
    return f.good();
}

// ---------------------------------------------------------------- neutral answers that a caller reads as text
EXPORT void* StyleLibraryListGroup() { return EmptyBStr(); }
EXPORT void* StyleLibraryListStyle(const char*) { return EmptyBStr(); }
EXPORT void* XyGetElement(void*, const char*) { return EmptyBStr(); }
EXPORT void* GetSigmaViewItemProperty(void*, const char*, const char*) { return EmptyBStr(); }
// "<width>,<height>": a legend of nothing has no height.
EXPORT void* XyLegendMeasure(void*, double width, int, const char*) { return BStr(Num(width) + ",0"); }

// ---------------------------------------------------------------- map tiles: no download, the layer is remembered
EXPORT BOOL AddSigmaViewItemMapImage(void* p, const char* layer, const char*) {
    V(p)->mapLayers.push_back(layer);
    return 1;
}
EXPORT BOOL IsSigmaViewMapView(void* p, const char* layer) {
    auto& layers = V(p)->mapLayers;
    return std::find(layers.begin(), layers.end(), layer) != layers.end();
}

// ---------------------------------------------------------------- long tasks: done at once, progress reported once
typedef void (*ProgressCallback)(int done, int total);
static void* Done(ProgressCallback cb) {
    if (cb) cb(1, 1);
    return nullptr;
}
EXPORT void* DownloadSigmaViewItemMapView(void*, int, const char*, const char*, const char*, const char*, int, ProgressCallback cb) { return Done(cb); }
EXPORT void* KedCSVIDWGenerateFacies(const char*, const char*, const char*, double, int, int, int, BOOL, ProgressCallback cb) { return Done(cb); }
EXPORT void* KedCSVNNGenerateFacies(const char*, const char*, const char*, double, double, int, int, BOOL, ProgressCallback cb) { return Done(cb); }
EXPORT void* KedProcessExistingGrd(void*, const char*, const char*, ProgressCallback cb) { return Done(cb); }
