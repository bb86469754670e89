/* Stand-in for the native SDK behind the QUALENIX wrappers (006-009); no part of the SDK itself.
   The PDF object entry points that do more than create, release or name an object: values, bit
   flags, arrays, dictionaries, page tree, outline, fonts, streams and dates, kept in the object
   table of core.c. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "qn.h"

#define PDF(name) CSharp_TD_PDFToolkit_TD_PDF_##name

double qn_get_f(void *h, int i) { QObj *o = qn_get(h); return o ? o->f[i] : 0; }
void qn_set_f(void *h, int i, double v) { QObj *o = qn_get(h); if (o) o->f[i] = v; }

/* Bit numbers count from 1, as in the PDF flag tables. */
void qn_set_bit(void *h, int bit, int on) {
  QObj *o = qn_get(h);
  if (!o) return;
  if (bit < 1 || bit > 32) { qn_raise(QN_ARGUMENT_OUT_OF_RANGE, "bit %d is outside 1..32", bit); return; }
  if (on) o->i |= 1LL << (bit - 1); else o->i &= ~(1LL << (bit - 1));
}

int qn_get_bit(void *h, int bit) {
  QObj *o = qn_get(h);
  if (!o) return 0;
  if (bit < 1 || bit > 32) { qn_raise(QN_ARGUMENT_OUT_OF_RANGE, "bit %d is outside 1..32", bit); return 0; }
  return (o->i >> (bit - 1)) & 1;
}

/* Keeps the character range of a font: its FirstChar and LastChar entries. */
int qn_truncate_font(void *font, unsigned short first, unsigned short last) {
  if (!qn_get(font) || first > last) return 0;
  qn_dict_set_int(font, "FirstChar", first);
  qn_dict_set_int(font, "LastChar", last);
  return 1;
}

void qn_putData(void *h, const char *buf, unsigned n) {
  QObj *o = qn_get(h);
  if (!o || !buf) return;
  if (n > strlen(buf)) n = strlen(buf);
  o->pos = o->len;
  qn_write(o, buf, n);
}

/* Copies the stream's first bytes into the caller's buffer (as long as the buffer's text). */
void qn_getData(void *h, const char *buf, unsigned n) {
  QObj *o = qn_get(h);
  if (!o || !buf) return;
  if (n > strlen(buf)) n = strlen(buf);
  if (n > o->len) n = o->len;
  memcpy((char *)buf, o->data, n);
}

void *qn_getParent(void *h) { return qn_ret(qn_dict_get(h, "Parent")); }
void qn_setParent(void *h, void *parent) { qn_dict_set(h, "Parent", parent); }

static void put_text(void *h, const char *text) {
  QObj *o = qn_get(h);
  if (!o) return;
  o->pos = o->len;
  qn_write(o, text, strlen(text));
}

/* Content streams keep the widest line width drawn in f[1]. */
void qn_expandMaxLw(void *h, double lw) { QObj *o = qn_get(h); if (o && lw > o->f[1]) o->f[1] = lw; }
double qn_getMaxLw(void *h) { return qn_get_f(h, 1); }

void qn_w(void *h, double lw) {
  char b[64];
  snprintf(b, sizeof b, "%g w\n", lw);
  put_text(h, b);
  qn_expandMaxLw(h, lw);
}

/* Line width, cap and join, then stroke and fill colours (0xRRGGBB) as content operators. */
void qn_setTraits(void *h, double lw, unsigned rgbStroke, unsigned rgbFill, unsigned short ciStroke, unsigned short ciFill, int cap, int join) {
  char b[256];
  snprintf(b, sizeof b, "%d J\n%d j\n%g %g %g RG\n%g %g %g rg\n", cap, join,
           ((rgbStroke >> 16) & 255) / 255.0, ((rgbStroke >> 8) & 255) / 255.0, (rgbStroke & 255) / 255.0,
           ((rgbFill >> 16) & 255) / 255.0, ((rgbFill >> 8) & 255) / 255.0, (rgbFill & 255) / 255.0);
  qn_w(h, lw);
  put_text(h, b);
}

void qn_putByte(void *h, unsigned char b) { QObj *o = qn_get(h); if (o) qn_write(o, &b, 1); }
void qn_putBytes(void *h, void *bytes, unsigned n) { QObj *o = qn_get(h); if (o && bytes) qn_write(o, bytes, n); }

/* A stream's dictionary, made on first use in the stream's document. */
void *qn_stream_dict(void *h, int dictClass) {
  QObj *o = qn_get(h);
  if (!o) return NULL;
  if (!o->dict) o->dict = qn_create(dictClass, o->doc, 0);
  return qn_ret(o->dict);
}

/* ---- 3D */
static const char *lighting[] = {"Artwork", "None", "White", "Day", "Night", "Hard", "Primary", "Blue", "Red", "Cube", "CAD", "Headlamp"};
static const char *rendering[] = {"Solid", "SolidWireframe", "Transparent", "TransparentWireframe", "BoundingBox", "TransparentBoundingBox",
  "TransparentBoundingBoxOutline", "Wireframe", "ShadedWireframe", "HiddenWireframe", "Vertices", "ShadedVertices", "Illustration",
  "SolidOutline", "ShadedIllustration"};

static void set_subtype(void *h, const char **names, int count, int mode) {
  QObj *o = qn_get(h);
  void *n;
  if (!o) return;
  if (mode < 0 || mode >= count) { qn_raise(QN_ARGUMENT_OUT_OF_RANGE, "mode %d is not defined", mode); return; }
  n = qn_create(CLS_TD_PDF_PDFName, o->doc, 0);
  qn_set_str(qn_obj(n), names[mode]);
  qn_dict_set(h, "Subtype", n);
  qn_release(n);
}

static int get_subtype(void *h, const char **names, int count) {
  QObj *n = qn_obj(qn_dict_get(h, "Subtype"));
  int i;
  for (i = 0; n && n->s && i < count; i++)
    if (!strcmp(n->s, names[i])) return i;
  return -1;
}

void PDF(PDF3dLightingSchemeDictionary_setSubtype)(void *p0, int p1) { set_subtype(p0, lighting, 12, p1); }
int PDF(PDF3dLightingSchemeDictionary_getSubtype)(void *p0) { return get_subtype(p0, lighting, 12); }
void PDF(PDF3dRenderModeDictionary_setSubtype)(void *p0, int p1) { set_subtype(p0, rendering, 15, p1); }
int PDF(PDF3dRenderModeDictionary_getSubtype)(void *p0) { return get_subtype(p0, rendering, 15); }
void PDF(PDF3dViewDictionary_setIN)(void *p0, void *p1) { qn_dict_set(p0, "IN", p1); }
void *PDF(PDF3dViewDictionary_getIN)(void *p0) { return qn_ret(qn_dict_get(p0, "IN")); }

/* ---- primitives */
int PDF(PDFBoolean_getBool)(void *p0) { QObj *o = qn_get(p0); return o ? (int)o->i : 0; }
void PDF(PDFBoolean_setBool)(void *p0, int p1) { QObj *o = qn_get(p0); if (o) o->i = p1 != 0; }
int PDF(PDFInteger_getInt32)(void *p0) { QObj *o = qn_get(p0); return o ? (int)o->i : 0; }
void PDF(PDFInteger_setInt32)(void *p0, int p1) { QObj *o = qn_get(p0); if (o) o->i = p1; }
double PDF(PDFNumber_getDouble)(void *p0) { QObj *o = qn_get(p0); return o ? o->d : 0; }
void PDF(PDFNumber_setDouble)(void *p0, double p1) { QObj *o = qn_get(p0); if (o) o->d = p1; }
char *PDF(PDFBaseString_str__SWIG_0)(void *p0) { QObj *o = qn_get(p0); return qn_strdup(o ? o->s : NULL); }
void *PDF(PDFBaseString_Assign)(void *p0, const char *p1) { QObj *o = qn_get(p0); if (o) qn_set_str(o, p1); return p0; }
void *PDF(PDFName_Assign)(void *p0, const char *p1) { return PDF(PDFBaseString_Assign)(p0, p1); }
void PDF(PDFName_setAsUnicodeString)(void *p0, const char *p1) { QObj *o = qn_get(p0); if (o) qn_set_str(o, p1); }

/* ---- dates: f[0..5] year, month, day, hour, minute, second; f[6], f[7] the offset to local time */
static int set_date(void *p0, void *stamp, int h, int m) {
  QObj *o = qn_get(p0), *t = o ? qn_get(stamp) : NULL;
  if (!t) return 0;
  if (h < -23 || h > 23 || m < -59 || m > 59) { qn_raise(QN_ARGUMENT_OUT_OF_RANGE, "offset %d:%d is outside a day", h, m); return 0; }
  memcpy(o->f, t->f, 6 * sizeof(double));
  o->f[6] = h; o->f[7] = m; o->i = 1;
  return 1;
}
int PDF(PDFDate_set__SWIG_0)(void *p0, void *p1, signed char p2, signed char p3) { return set_date(p0, p1, p2, p3); }
int PDF(PDFDate_set__SWIG_1)(void *p0, void *p1, signed char p2) { return set_date(p0, p1, p2, 0); }
int PDF(PDFDate_set__SWIG_2)(void *p0, void *p1) { return set_date(p0, p1, 0, 0); }
int PDF(PDFDate_isOffset2LocalDateValid)(void *p0) { QObj *o = qn_get(p0); return o ? (int)o->i : 0; }
void PDF(PDFDate_setOffset2Unknown)(void *p0) { QObj *o = qn_get(p0); if (o) o->i = 0; }

void PDF(PDFDate_get)(void *p0, void *p1, signed char *p2, signed char *p3) {
  QObj *o = qn_get(p0), *t = o ? qn_get(p1) : NULL;
  if (!t) return;
  memcpy(t->f, o->f, 6 * sizeof(double));
  t->f[6] = 0;
  *p2 = (signed char)o->f[6];
  *p3 = (signed char)o->f[7];
}

/* PDF date text D:YYYYMMDDHHmmSS, with the offset as +HH'mm' or -HH'mm' when it is known. */
char *qn_date_text(QObj *o, int withOffset) {
  char b[64];
  int n = snprintf(b, sizeof b, "D:%04d%02d%02d%02d%02d%02d", (int)o->f[0], (int)o->f[1], (int)o->f[2], (int)o->f[3], (int)o->f[4], (int)o->f[5]);
  if (withOffset && o->i)
    snprintf(b + n, sizeof b - n, "%c%02d'%02d'", o->f[6] < 0 || o->f[7] < 0 ? '-' : '+', abs((int)o->f[6]), abs((int)o->f[7]));
  return strdup(b);
}
char *PDF(PDFDate_toString__SWIG_0)(void *p0, int p1) { QObj *o = qn_get(p0); return o ? qn_date_text(o, p1) : qn_strdup(NULL); }
char *PDF(PDFDate_toString__SWIG_1)(void *p0) { return PDF(PDFDate_toString__SWIG_0)(p0, 1); }

/* ---- arrays */
void PDF(PDFArray_push_bool)(void *p0, int p1) { qn_push_new(p0, CLS_TD_PDF_PDFBoolean, p1 != 0, 0, NULL); }
void PDF(PDFArray_push_int)(void *p0, int p1) { qn_push_new(p0, CLS_TD_PDF_PDFInteger, p1, 0, NULL); }
void PDF(PDFArray_push_number)(void *p0, double p1) { qn_push_new(p0, CLS_TD_PDF_PDFNumber, 0, p1, NULL); }

static void clear_items(QObj *o) {
  int i;
  for (i = 0; i < o->n; i++) qn_release(o->items[i]);
  o->n = 0;
}

/* Colour key masks: a min and max per component. */
void PDF(PDFColorKeyMaskArray_AddSingleColorMask)(void *p0, unsigned char r, unsigned char g, unsigned char b) {
  PDF(PDFColorKeyMaskArray_AddColorRangeMask)(p0, r, g, b, r, g, b);
}
void PDF(PDFColorKeyMaskArray_AddColorRangeMask)(void *p0, unsigned char r1, unsigned char g1, unsigned char b1, unsigned char r2, unsigned char g2, unsigned char b2) {
  PDF(PDFArray_push_int)(p0, r1); PDF(PDFArray_push_int)(p0, r2);
  PDF(PDFArray_push_int)(p0, g1); PDF(PDFArray_push_int)(p0, g2);
  PDF(PDFArray_push_int)(p0, b1); PDF(PDFArray_push_int)(p0, b2);
}
void PDF(PDFColorKeyMaskArray_AddSingleColorIndexMask)(void *p0, unsigned char i) { PDF(PDFColorKeyMaskArray_AddColorIndexRangeMask)(p0, i, i); }
void PDF(PDFColorKeyMaskArray_AddColorIndexRangeMask)(void *p0, unsigned char i1, unsigned char i2) {
  PDF(PDFArray_push_int)(p0, i1); PDF(PDFArray_push_int)(p0, i2);
}

/* Encoding differences: a code followed by the glyph name. */
int PDF(PDFDifferencesArray_add)(void *p0, unsigned short p1, const char *p2) {
  if (!qn_get(p0)) return 0;
  PDF(PDFArray_push_int)(p0, p1);
  qn_push_new(p0, CLS_TD_PDF_PDFName, 0, 0, p2);
  return 1;
}

void PDF(PDFFontMatrix_set)(void *p0, double a, double b, double c, double d, double e, double f) {
  double v[6] = {a, b, c, d, e, f};
  QObj *o = qn_get(p0);
  int i;
  if (!o) return;
  clear_items(o);
  for (i = 0; i < 6; i++) qn_push_new(p0, CLS_TD_PDF_PDFNumber, 0, v[i], NULL);
}
void PDF(PDFFontMatrix_get)(void *p0, double *a, double *b, double *c, double *d, double *e, double *f) {
  double *out[6] = {a, b, c, d, e, f};
  QObj *o = qn_get(p0);
  int i;
  for (i = 0; i < 6; i++) *out[i] = o && i < o->n ? qn_obj(o->items[i])->d : 0;
}

void PDF(PDFFontWidthsArray_FillWidthsArray__SWIG_0)(void *p0, void *p1, unsigned p2) {
  unsigned i;
  for (i = 0; p1 && i < p2; i++) PDF(PDFArray_push_number)(p0, ((double *)p1)[i]);
}
void PDF(PDFFontWidthsArray_FillWidthsArray__SWIG_1)(void *p0, int p1, unsigned p2) {
  unsigned i;
  for (i = 0; i < p2; i++) PDF(PDFArray_push_int)(p0, p1);
}

/* CID widths: the widths of the 16-bit array replace the elements. */
void PDF(PDFCIDFontWidthsArray_FillWidthsArray)(void *p0, void *p1) {
  QObj *o = qn_get(p0), *w = o ? qn_get(p1) : NULL;
  size_t i;
  if (!w) return;
  clear_items(o);
  for (i = 0; i < w->len / sizeof(short); i++) PDF(PDFArray_push_int)(p0, ((short *)w->data)[i]);
}

/* Keeps the elements from index p1 to p2. */
int PDF(PDFCIDFontWidthsArray_truncate__SWIG_0)(void *p0, unsigned short p1, unsigned short p2) {
  QObj *o = qn_get(p0);
  int i, k = 0;
  if (!o || p1 > p2) return 0;
  for (i = 0; i < o->n; i++)
    if (i >= p1 && i <= p2) o->items[k++] = o->items[i]; else qn_release(o->items[i]);
  o->n = k;
  return 1;
}

/* Keeps the elements at the character codes used; the default width is the widest one dropped. */
int PDF(PDFCIDFontWidthsArray_truncate__SWIG_1)(void *p0, void *p1, unsigned *p2) {
  QObj *o = qn_get(p0), *u = o ? qn_get(p1) : NULL, *e;
  int i, k = 0, keep;
  size_t j;
  *p2 = 0;
  if (!u) return 0;
  for (i = 0; i < o->n; i++) {
    for (keep = 0, j = 0; j < u->len / sizeof(short); j++) keep |= ((unsigned short *)u->data)[j] == i;
    e = qn_obj(o->items[i]);
    if (keep) o->items[k++] = o->items[i];
    else { if (e && e->i > (long long)*p2) *p2 = (unsigned)e->i; qn_release(o->items[i]); }
  }
  o->n = k;
  return 1;
}

/* ---- dictionaries */
int PDF(PDFSubDictionary_AddItem)(void *p0, const char *p1, void *p2) {
  if (!qn_get(p0)) return 0;
  if (!p1) { qn_raise(QN_ARGUMENT_NULL, "key is null"); return 0; }
  qn_dict_set(p0, p1, p2);
  return 1;
}
int PDF(PDFSubDictionary_addItem)(void *p0, const char *p1, void *p2) { return PDF(PDFSubDictionary_AddItem)(p0, p1, p2); }

static void *new_name(void *owner, const char *s) {
  QObj *o = qn_obj(owner);
  void *n = qn_create(CLS_TD_PDF_PDFName, o ? o->doc : NULL, 0);
  qn_set_str(qn_obj(n), s);
  return n;
}

/* Adds pObj under pBase followed by the first number that makes a new key, and returns that key. */
void *PDF(PDFSubDictionary_AddUniqueProperty)(void *p0, const char *p1, void *p2) {
  QObj *o = qn_get(p0);
  char key[256];
  int i = 1;
  if (!o) return NULL;
  if (!p1) { qn_raise(QN_ARGUMENT_NULL, "base name is null"); return NULL; }
  do snprintf(key, sizeof key, "%s%d", p1, i++); while (qn_dict_get(p0, key));
  qn_dict_set(p0, key, p2);
  return new_name(p0, key);
}

void *PDF(PDFSubDictionary_FindByValue)(void *p0, void *p1) {
  QObj *o = qn_get(p0);
  int i;
  for (i = 0; o && i < o->nk; i++)
    if (o->vals[i] == p1) return new_name(p0, o->keys[i]);
  return NULL;
}

/* The font stored under the name FontPdfName, when there is one. */
void *PDF(PDFFontSubDictionary_hasFont)(void *p0, const char *p1, void *p2, const char *p3) {
  QObj *n = qn_get(p0) ? qn_get(p2) : NULL;
  return n && n->s ? qn_ret(qn_dict_get(p0, n->s)) : NULL;
}

/* Type 3 glyphs: the procedure goes under the glyph's name, which is returned. */
char *PDF(PDFCharProcDictionary_addChar)(void *p0, unsigned short p1, void *p2) {
  char key[16];
  if (!qn_get(p0)) return qn_strdup(NULL);
  snprintf(key, sizeof key, "uni%04X", p1);
  qn_dict_set(p0, key, p2);
  return qn_strdup(key);
}

double PDF(PDFType3Font_getLineWeigth)(void *p0) { return qn_get_f(p0, 0); }
void PDF(PDFType3Font_setLineWeigth)(void *p0, double p1) { qn_set_f(p0, 0, p1); }
double PDF(PDFType3Font_getScale)(void *p0) { return qn_get_f(p0, 2); }
void PDF(PDFType3Font_setScale)(void *p0, double p1) { qn_set_f(p0, 2, p1); }

/* ---- page tree and outline */
static void *kids(void *node) {
  void *k = qn_dict_get(node, "Kids");
  if (!k) {
    k = qn_create(CLS_TD_PDF_PDFArray, qn_obj(node)->doc, 0);
    qn_dict_set(node, "Kids", k);
    qn_release(k);
  }
  return k;
}

/* A page counts one leaf, a node the leaves under it. */
static void add_kid(void *node, void *kid, long long leaves) {
  QObj *count;
  if (!qn_get(node) || !qn_get(kid)) return;
  qn_push(kids(node), kid);
  count = qn_obj(qn_dict_get(node, "Count"));
  qn_dict_set_int(node, "Count", (count ? count->i : 0) + leaves);
  qn_setParent(kid, node);
}
void PDF(PDFPageNodeDictionary_AddKids__SWIG_0)(void *p0, void *p1) { add_kid(p0, p1, 1); }
void PDF(PDFPageNodeDictionary_AddKids__SWIG_1)(void *p0, void *p1) {
  QObj *c = qn_obj(qn_dict_get(p1, "Count"));
  add_kid(p0, p1, c ? c->i : 0);
}

/* Outline items form a list: First and Last on the parent, Prev and Next between siblings. */
void PDF(PDFOutlineItemDictionary_AddOutlineItem)(void *p0, void *p1) {
  void *last;
  QObj *count;
  if (!qn_get(p0) || !qn_get(p1)) return;
  last = qn_dict_get(p0, "Last");
  if (last) { qn_dict_set(last, "Next", p1); qn_dict_set(p1, "Prev", last); }
  else qn_dict_set(p0, "First", p1);
  qn_dict_set(p0, "Last", p1);
  qn_setParent(p1, p0);
  count = qn_obj(qn_dict_get(p0, "Count"));
  qn_dict_set_int(p0, "Count", (count ? count->i : 0) + 1);
}

/* ---- name tree entries: the key in s, the value as element 0 */
void *PDF(PDFNameTreeNodeNamesElement_createObject__SWIG_2)(void *p0, const char *p1, void *p2, int p3) {
  void *h = qn_create_in(CLS_TD_PDF_PDFNameTreeNodeNamesElement, p0, p3);
  if (!h) return NULL;
  qn_set_str(qn_obj(h), p1);
  if (p2) qn_push(h, p2);
  return h;
}
void *PDF(PDFNameTreeNodeNamesElement_createObject__SWIG_3)(void *p0, const char *p1, void *p2) {
  return PDF(PDFNameTreeNodeNamesElement_createObject__SWIG_2)(p0, p1, p2, 0);
}
void *PDF(PDFNameTreeNodeNamesElement_name__SWIG_0)(void *p0) {
  QObj *o = qn_get(p0);
  void *t;
  if (!o) return NULL;
  t = qn_create(CLS_TD_PDF_PDFTextString, o->doc, 0);
  qn_set_str(qn_obj(t), o->s);
  return t;
}
void *PDF(PDFNameTreeNodeNamesElement_getObject)(void *p0) { QObj *o = qn_get(p0); return o && o->n ? qn_ret(o->items[0]) : NULL; }

/* ---- streams */
void PDF(PDFFontFileStream_setFontFileName)(void *p0, const char *p1) { QObj *o = qn_get(p0); if (o) qn_set_str(o, p1); }
char *PDF(PDFFontFileStream_getFontFileName)(void *p0) { QObj *o = qn_get(p0); return qn_strdup(o ? o->s : NULL); }
void PDF(PDFUnicodeTextStream_addString)(void *p0, const char *p1) { if (p1) put_text(p0, p1); }
void PDF(PDFRGBStream_addRGB__SWIG_1)(void *p0, unsigned char r, unsigned char g, unsigned char b) {
  unsigned char c[3] = {r, g, b};
  QObj *o = qn_get(p0);
  if (o) { o->pos = o->len; qn_write(o, c, 3); }
}
void PDF(PDFRGBStream_addRGB__SWIG_0)(void *p0, void *p1, unsigned p2) {
  QObj *o = qn_get(p0);
  if (o && p1) { o->pos = o->len; qn_write(o, p1, 3 * p2); }
}

/* The char pairs have no managed constructor, so only a null array can come: that is bad input. */
int PDF(PDFToUnicodeCMap_fillStream)(void *p0, void *p1) { return qn_get(p0) && p1 ? 0 : 1; }

void *PDF(PDFMemoryStream_createObject)(void) { return qn_create(CLS_TD_PDF_PDFMemoryStream, NULL, 0); }
long long PDF(PDFIStream_tell)(void *p0) { QObj *o = qn_get(p0); return o ? (long long)o->pos : 0; }
void PDF(PDFIStream_seek)(void *p0, long long p1) {
  QObj *o = qn_get(p0);
  if (!o) return;
  if (p1 < 0 || (size_t)p1 > o->len) { qn_raise(QN_ARGUMENT_OUT_OF_RANGE, "offset %lld is outside the stream", p1); return; }
  o->pos = (size_t)p1;
}
void PDF(PDFIStream_getBytes)(void *p0, unsigned char *p1, unsigned p2) {
  QObj *o = qn_get(p0);
  if (!o) return;
  if (o->pos + p2 > o->len) { qn_raise(QN_ARGUMENT_OUT_OF_RANGE, "reading %u bytes passes the end of the stream", p2); return; }
  memcpy(p1, o->data + o->pos, p2);
  o->pos += p2;
}
