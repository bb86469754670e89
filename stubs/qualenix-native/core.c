/* Stand-in for the native SDK behind the QUALENIX wrappers (006-009); no part of the SDK itself.
   The object table, references, type queries, the pending-exception callbacks and Export. */
#define _GNU_SOURCE
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <pthread.h>
#include "qn.h"

typedef void (*qn_callback)(const char *message);
static qn_callback callbacks[3];
static QObj **table;                       /* handle h is slot h-1; slots are never reused */
static int used, capacity;
static pthread_mutex_t lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;

void SWIGRegisterExceptionCallbacks_qualenix(qn_callback application, qn_callback argumentNull, qn_callback argumentOutOfRange) {
  callbacks[QN_APPLICATION] = application;
  callbacks[QN_ARGUMENT_NULL] = argumentNull;
  callbacks[QN_ARGUMENT_OUT_OF_RANGE] = argumentOutOfRange;
}

void qn_raise(int kind, const char *fmt, ...) {
  char msg[512];
  va_list ap;
  va_start(ap, fmt);
  vsnprintf(msg, sizeof msg, fmt, ap);
  va_end(ap);
  if (callbacks[kind]) callbacks[kind](msg);
}

char *qn_strdup(const char *s) { return strdup(s ? s : ""); }

void qn_set_str(QObj *o, const char *s) {
  free(o->s);
  o->s = s ? strdup(s) : NULL;
}

QObj *qn_obj(void *h) {
  intptr_t i = (intptr_t)h;
  QObj *o = NULL;
  pthread_mutex_lock(&lock);
  if (i > 0 && i <= used) o = table[i - 1];
  pthread_mutex_unlock(&lock);
  return o;
}

QObj *qn_get(void *h) {
  QObj *o = qn_obj(h);
  if (!o) qn_raise(QN_ARGUMENT_NULL, h ? "Attempt to use a deleted native object" : "Attempt to dereference null object");
  return o;
}

void *qn_create(int cls, void *doc, int indirect) {
  QObj *o = calloc(1, sizeof *o), *d;
  o->cls = cls;
  o->refs = 1;
  o->doc = doc;
  pthread_mutex_lock(&lock);
  if (used == capacity) {
    capacity = capacity ? capacity * 2 : 256;
    table = realloc(table, capacity * sizeof *table);
  }
  table[used++] = o;
  if (indirect && (d = qn_obj(doc)) != NULL) o->objnum = (int)++d->i;
  pthread_mutex_unlock(&lock);
  return (void *)(intptr_t)used;
}

void *qn_create_in(int cls, void *doc, int indirect) {
  QObj *d = qn_obj(doc);
  if (!d || qn_classes[d->cls].kind != K_DOC) {
    qn_raise(QN_ARGUMENT_NULL, "%s needs a live PDF document", qn_classes[cls].name);
    return NULL;
  }
  return qn_create(cls, doc, indirect);
}

void qn_retain(void *h) {
  QObj *o = qn_obj(h);
  if (o) { pthread_mutex_lock(&lock); o->refs++; pthread_mutex_unlock(&lock); }
}

void *qn_ret(void *h) {
  qn_retain(h);
  return h;
}

void qn_release(void *h) {
  QObj *o = qn_obj(h);
  int i;
  if (!o) return;
  pthread_mutex_lock(&lock);
  if (--o->refs > 0) { pthread_mutex_unlock(&lock); return; }
  table[(intptr_t)h - 1] = NULL;
  pthread_mutex_unlock(&lock);
  for (i = 0; i < o->n; i++) qn_release(o->items[i]);
  for (i = 0; i < o->nk; i++) { free(o->keys[i]); qn_release(o->vals[i]); }
  qn_release(o->dict);
  free(o->items); free(o->keys); free(o->vals); free(o->data); free(o->s); free(o);
}

int qn_kind(QObj *o) { return qn_classes[o->cls].kind; }

char *qn_class_name(void *h) {
  QObj *o = qn_get(h);
  return qn_strdup(o ? qn_classes[o->cls].name : "");
}

int qn_is_kind_of(void *h, int typeId) {
  QObj *o = qn_get(h);
  int c;
  if (!o) return 0;
  for (c = o->cls; c >= 0; c = qn_classes[c].parent)
    if (qn_classes[c].typeId == typeId) return 1;
  return 0;
}

int qn_type(void *h) {
  QObj *o = qn_get(h);
  return o ? qn_classes[o->cls].typeId : -1;
}

void qn_push(void *arr, void *item) {
  QObj *a = qn_get(arr);
  if (!a) return;
  if (a->n == a->cap) {
    a->cap = a->cap ? a->cap * 2 : 8;
    a->items = realloc(a->items, a->cap * sizeof *a->items);
  }
  qn_retain(item);
  a->items[a->n++] = item;
}

void qn_push_new(void *arr, int cls, long long i, double d, const char *s) {
  QObj *a = qn_get(arr), *e;
  void *h;
  if (!a) return;
  h = qn_create(cls, a->doc, 0);
  e = qn_obj(h);
  e->i = i; e->d = d; qn_set_str(e, s);
  qn_push(arr, h);
  qn_release(h);
}

void qn_dict_set(void *dict, const char *key, void *val) {
  QObj *o = qn_get(dict);
  int i;
  if (!o) return;
  qn_retain(val);
  for (i = 0; i < o->nk; i++)
    if (!strcmp(o->keys[i], key)) { qn_release(o->vals[i]); o->vals[i] = val; return; }
  if (o->nk == o->capk) {
    o->capk = o->capk ? o->capk * 2 : 8;
    o->keys = realloc(o->keys, o->capk * sizeof *o->keys);
    o->vals = realloc(o->vals, o->capk * sizeof *o->vals);
  }
  o->keys[o->nk] = strdup(key);
  o->vals[o->nk++] = val;
}

void *qn_dict_get(void *dict, const char *key) {
  QObj *o = qn_get(dict);
  int i;
  for (i = 0; o && i < o->nk; i++)
    if (!strcmp(o->keys[i], key)) return o->vals[i];
  return NULL;
}

void qn_dict_set_int(void *dict, const char *key, long long v) {
  QObj *o = qn_get(dict);
  void *h;
  if (!o) return;
  h = qn_create(CLS_TD_PDF_PDFInteger, o->doc, 0);
  qn_obj(h)->i = v;
  qn_dict_set(dict, key, h);
  qn_release(h);
}

/* Writes at the stream's position, growing it; the position moves past the bytes. */
void qn_write(QObj *s, const void *bytes, size_t n) {
  if (s->pos + n > s->size) {
    s->size = (s->pos + n) * 2;
    s->data = realloc(s->data, s->size);
  }
  memcpy(s->data + s->pos, bytes, n);
  s->pos += n;
  if (s->pos > s->len) s->len = s->pos;
}

static void put(QObj *s, const char *text) { qn_write(s, text, strlen(text)); }

/* A number in PDF syntax: fixed point, no exponent, no trailing zeros. */
static void put_number(QObj *s, double v) {
  char b[64];
  size_t n;
  snprintf(b, sizeof b, "%.6f", v);
  n = strlen(b);
  while (b[n - 1] == '0') b[--n] = 0;
  if (b[n - 1] == '.') b[--n] = 0;
  put(s, strcmp(b, "-0") ? b : "0");
}

static void put_string(QObj *s, const char *text) {
  put(s, "(");
  for (; text && *text; text++) {
    if (*text == '(' || *text == ')' || *text == '\\') put(s, "\\");
    qn_write(s, text, 1);
  }
  put(s, ")");
}

char *qn_date_text(QObj *o, int withOffset);

static void write_obj(QObj *s, void *h, int top) {
  QObj *o = qn_obj(h);
  char b[64];
  int i;
  if (!o) { put(s, "null"); return; }
  if (!top && o->objnum) { snprintf(b, sizeof b, "%d 0 R", o->objnum); put(s, b); return; }
  switch (qn_kind(o)) {
  case K_BOOL: put(s, o->i ? "true" : "false"); break;
  case K_INT: snprintf(b, sizeof b, "%lld", o->i); put(s, b); break;
  case K_NUM: put_number(s, o->d); break;
  case K_NAME: put(s, "/"); put(s, o->s ? o->s : ""); break;
  case K_STR: put_string(s, o->s); break;
  case K_DATE: { char *t = qn_date_text(o, 1); put_string(s, t); free(t); break; }
  case K_GRAY: put(s, "/DeviceGray"); break;
  case K_NTE: put_string(s, o->s); put(s, " "); write_obj(s, o->n ? o->items[0] : NULL, 0); break;
  case K_ARR:
    put(s, "[");
    for (i = 0; i < o->n; i++) { if (i) put(s, " "); write_obj(s, o->items[i], 0); }
    put(s, "]");
    break;
  case K_DICT: case K_STREAM:
    put(s, "<<");
    for (i = 0; i < o->nk; i++) { put(s, " /"); put(s, o->keys[i]); put(s, " "); write_obj(s, o->vals[i], 0); }
    if (o->dict) { QObj *d = qn_obj(o->dict); for (i = 0; d && i < d->nk; i++) { put(s, " /"); put(s, d->keys[i]); put(s, " "); write_obj(s, d->vals[i], 0); } }
    if (qn_kind(o) == K_STREAM) { snprintf(b, sizeof b, " /Length %zu", o->len); put(s, b); }
    put(s, " >>");
    if (qn_kind(o) == K_STREAM) { put(s, "\nstream\n"); qn_write(s, o->data, o->len); put(s, "\nendstream"); }
    break;
  default: put(s, "null");
  }
}

int qn_export(void *obj, void *stream) {
  QObj *o = qn_get(obj), *s;
  if (!o) return 0;
  s = qn_get(stream);
  if (!s) return 0;
  write_obj(s, obj, 1);
  return 1;
}
