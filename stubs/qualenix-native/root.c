/* Stand-in for the native SDK behind the QUALENIX wrappers (006-009); no part of the SDK itself.
   The root module's objects (errors, time stamps, 16-bit arrays) and the DWF import globals: the
   build constants are this machine's, the importer is a plain object, and the throw functions
   raise the pending managed exception. */
#include <inttypes.h>
#include <limits.h>
#include <stdlib.h>
#include <string.h>
#include <wchar.h>
#include "qn.h"

#define ROOT(name) CSharp_TD_RootIntegrated_##name
#define DWF(name) CSharp_TD_Dwf7Import_##name

/* ---- errors: the description in s */
static void *new_error(int cls, const char *description) {
  void *h = qn_create(cls, NULL, 0);
  qn_set_str(qn_obj(h), description);
  return h;
}
void *ROOT(new_OdEdOtherInput)(const char *p0) { return new_error(CLS_OdEdOtherInput, p0); }

/* ---- time stamps: f[0..6] year, month, day, hour, minute, second, millisecond */
void *ROOT(new_OdTimeStamp)(void) { return qn_create(CLS_OdTimeStamp, NULL, 0); }
void ROOT(OdTimeStamp_setDate)(void *p0, short month, short day, short year) {
  qn_set_f(p0, 0, year); qn_set_f(p0, 1, month); qn_set_f(p0, 2, day);
}
void ROOT(OdTimeStamp_getDate)(void *p0, short *month, short *day, short *year) {
  *year = (short)qn_get_f(p0, 0); *month = (short)qn_get_f(p0, 1); *day = (short)qn_get_f(p0, 2);
}
void ROOT(OdTimeStamp_setTime)(void *p0, short hour, short minute, short second, short ms) {
  qn_set_f(p0, 3, hour); qn_set_f(p0, 4, minute); qn_set_f(p0, 5, second); qn_set_f(p0, 6, ms);
}

/* ---- DWF import globals */
unsigned DWF(UINT_MAX_get)(void) { return UINT_MAX; }
unsigned DWF(ULONG_MAX_get)(void) { return (unsigned)ULONG_MAX; }
int DWF(_MSC_VER_get)(void) {
#ifdef _MSC_VER
  return _MSC_VER;
#else
  return 0;
#endif
}
int DWF(ODCHAR_IS_INT16LE_get)(void) { return sizeof(wchar_t) == 2; }
int DWF(OD_SIZEOF_INT_get)(void) { return sizeof(int); }
int DWF(OD_SIZEOF_LONG_get)(void) { return sizeof(long); }
int DWF(OD_SIZEOF_PTR_get)(void) { return sizeof(void *); }
char *DWF(PERCENT18LONG_get)(void) { return qn_strdup("%18ld"); }
char *DWF(HANDLEFORMAT_get)(void) { return qn_strdup("%" PRIX64); }
char *DWF(PRId64_get)(void) { return qn_strdup(PRId64); }
char *DWF(PRIu64_get)(void) { return qn_strdup(PRIu64); }
char *DWF(PRIx64_get)(void) { return qn_strdup(PRIx64); }
char *DWF(PRIX64_get)(void) { return qn_strdup(PRIX64); }

void *DWF(createDwfImporter)(void) { return qn_create(CLS_TD_DWF_IMPORT_OdDwfImport, NULL, 0); }

void DWF(throw_native_exception_string)(const char *p0) { qn_raise(QN_APPLICATION, "%s", p0 ? p0 : ""); }

static void throw_error(void *err) {
  QObj *o = qn_get(err);
  if (o) qn_raise(QN_APPLICATION, "%s", o->s ? o->s : "");
}
void DWF(throw_native_OdError__SWIG_0)(void *p0) { throw_error(p0); }
void DWF(throw_native_OdError__SWIG_1)(void *p0) { throw_error(p0); }
void DWF(throw_native_OdError__SWIG_2)(void *p0) { throw_error(p0); }
