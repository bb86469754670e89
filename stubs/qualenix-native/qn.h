/* Stand-in for the native SDK behind the QUALENIX wrappers (006-009); no part of the SDK itself.
   A small object table: each object keeps its class, owner document, reference count, value, array
   elements, dictionary entries and stream bytes, so the managed wrappers run. Export writes an
   object as PDF text; it is no PDF writer beyond that. */
#ifndef QN_H
#define QN_H
#include <stddef.h>
#include "generated.h"

enum { K_OTHER, K_BOOL, K_INT, K_NUM, K_NAME, K_STR, K_DATE, K_ARR, K_DICT, K_STREAM, K_NULL, K_ISTREAM, K_GRAY, K_NTE,
       K_DOC, K_TM, K_STAMP, K_ERROR, K_IARR };
enum { QN_APPLICATION, QN_ARGUMENT_NULL, QN_ARGUMENT_OUT_OF_RANGE };

typedef struct { const char *name; int parent; int typeId; int kind; } QClass;
extern const QClass qn_classes[];
extern const int qn_nclasses;

typedef struct QObj {
  int cls, refs, objnum;
  void *doc;                              /* owner document */
  long long i; double d; char *s;         /* primitive value */
  void **items; int n, cap;               /* array elements (held references) */
  char **keys; void **vals; int nk, capk; /* dictionary entries (held references) */
  unsigned char *data; size_t len, size, pos; /* stream bytes */
  void *dict;                             /* a stream's dictionary (held reference) */
  double f[10];                           /* fixed fields: tm, time stamp, date, line widths */
} QObj;

QObj *qn_obj(void *h);                    /* the live object of a handle, or NULL */
QObj *qn_get(void *h);                    /* same, raising ArgumentNullException when there is none */
void *qn_create(int cls, void *doc, int indirect);
void *qn_create_in(int cls, void *doc, int indirect); /* doc must be a live document */
void qn_retain(void *h);
void qn_release(void *h);
void *qn_ret(void *h);                    /* a new reference for the caller (getters) */
int qn_kind(QObj *o);
char *qn_class_name(void *h);
int qn_is_kind_of(void *h, int typeId);
int qn_type(void *h);
void qn_raise(int kind, const char *fmt, ...);
char *qn_strdup(const char *s);
void qn_set_str(QObj *o, const char *s);
void qn_push(void *arr, void *item);      /* the array takes its own reference */
void qn_push_new(void *arr, int cls, long long i, double d, const char *s);
void qn_dict_set(void *dict, const char *key, void *val);
void *qn_dict_get(void *dict, const char *key);
void qn_dict_set_int(void *dict, const char *key, long long v);
void qn_write(QObj *stream, const void *bytes, size_t n);
int qn_export(void *obj, void *stream);
/* shared by the generated entry points (pdf.c, root.c) */
double qn_get_f(void *h, int i);
void qn_set_f(void *h, int i, double v);
void qn_set_bit(void *h, int bit, int on);
int qn_get_bit(void *h, int bit);
int qn_truncate_font(void *font, unsigned short first, unsigned short last);
void qn_putData(void *h, const char *buf, unsigned n);
void qn_getData(void *h, const char *buf, unsigned n);
void *qn_getParent(void *h);
void qn_setParent(void *h, void *parent);
void qn_w(void *h, double lw);
double qn_getMaxLw(void *h);
void qn_expandMaxLw(void *h, double lw);
void qn_setTraits(void *h, double lw, unsigned rgbStroke, unsigned rgbFill, unsigned short ciStroke, unsigned short ciFill, int cap, int join);
void qn_putByte(void *h, unsigned char b);
void qn_putBytes(void *h, void *bytes, unsigned n);
void *qn_stream_dict(void *h, int dictClass);
#endif
