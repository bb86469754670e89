/* Stand-in for the native SDK behind the QUALENIX wrappers (006-009), generated part: class ids and
   the prototypes of every entry point the glue classes import. Generated from the gaps tsv. */
#ifndef QN_GENERATED_H
#define QN_GENERATED_H
#define CLS_TD_PDF_PDFBaseObject 0
#define CLS_TD_PDF_PDFObject 1
#define CLS_TD_PDF_PDF3dActivationDictionary 2
#define CLS_TD_PDF_PDF3dAnimationStyleDictionary 3
#define CLS_TD_PDF_PDF3dAnnotationDictionary 4
#define CLS_TD_PDF_PDF3dBackgroundDictionary 5
#define CLS_TD_PDF_PDF3dLightingSchemeDictionary 6
#define CLS_TD_PDF_PDF3dNodeDictionary 7
#define CLS_TD_PDF_PDF3dRenderModeDictionary 8
#define CLS_TD_PDF_PDF3dStream 9
#define CLS_TD_PDF_PDF3dStreamDictionary 10
#define CLS_TD_PDF_PDF3dViewDictionary 11
#define CLS_TD_PDF_PDFActionDictionary 12
#define CLS_TD_PDF_PDFAnnotationDictionary 13
#define CLS_TD_PDF_PDFAnnotationFlags 14
#define CLS_TD_PDF_PDFAppearanceCharacteristicsDictionary 15
#define CLS_TD_PDF_PDFAppearanceDictionary 16
#define CLS_TD_PDF_PDFArray 17
#define CLS_TD_PDF_PDFBaseString 18
#define CLS_TD_PDF_PDFBoolean 19
#define CLS_TD_PDF_PDFBorderStyleDictionary 20
#define CLS_TD_PDF_PDFCCITTFaxDecodeParameters 21
#define CLS_TD_PDF_PDFCIDFont 22
#define CLS_TD_PDF_PDFCIDFont0 23
#define CLS_TD_PDF_PDFCIDFont2 24
#define CLS_TD_PDF_PDFCIDFontWidthsArray 25
#define CLS_TD_PDF_PDFCIDSystemInfo 26
#define CLS_TD_PDF_PDFCMap 27
#define CLS_TD_PDF_PDFCMapDictionary 28
#define CLS_TD_PDF_PDFCatalogDictionary 29
#define CLS_TD_PDF_PDFCharProcDictionary 30
#define CLS_TD_PDF_PDFCollectionColorsDictionary 31
#define CLS_TD_PDF_PDFCollectionDictionary 32
#define CLS_TD_PDF_PDFCollectionFieldDictionary 33
#define CLS_TD_PDF_PDFCollectionFoldersDictionary 34
#define CLS_TD_PDF_PDFCollectionSchemaDictionary 35
#define CLS_TD_PDF_PDFCollectionSortDictionary 36
#define CLS_TD_PDF_PDFCollectionSplitDictionary 37
#define CLS_TD_PDF_PDFColorKeyMaskArray 38
#define CLS_TD_PDF_PDFColorSpaceSubDictionary 39
#define CLS_TD_PDF_PDFContentStream 40
#define CLS_TD_PDF_PDFContentStream4Type3 41
#define CLS_TD_PDF_PDFDCTDecodeParameters 42
#define CLS_TD_PDF_PDFDate 43
#define CLS_TD_PDF_PDFDecodeParametersDictionary 44
#define CLS_TD_PDF_PDFDeviceGrayColorSpace 45
#define CLS_TD_PDF_PDFDictionary 46
#define CLS_TD_PDF_PDFDifferencesArray 47
#define CLS_TD_PDF_PDFDocumentInformation 48
#define CLS_TD_PDF_PDFEmbeddedFileParamsDictionary 49
#define CLS_TD_PDF_PDFEmbeddedFileStream 50
#define CLS_TD_PDF_PDFEmbeddedFileStreamDictionary 51
#define CLS_TD_PDF_PDFEmbeddedFontStreamDictionary 52
#define CLS_TD_PDF_PDFEncodingDictionary 53
#define CLS_TD_PDF_PDFExtGStateSubDictionary 54
#define CLS_TD_PDF_PDFFieldBtnDictionary 55
#define CLS_TD_PDF_PDFFieldCheckBoxDictionary 56
#define CLS_TD_PDF_PDFFieldChoiceDictionary 57
#define CLS_TD_PDF_PDFFieldComboBoxDictionary 58
#define CLS_TD_PDF_PDFFieldDictionary 59
#define CLS_TD_PDF_PDFFieldFlags 60
#define CLS_TD_PDF_PDFFieldListBoxDictionary 61
#define CLS_TD_PDF_PDFFieldRadioBtnDictionary 62
#define CLS_TD_PDF_PDFFieldSignDictionary 63
#define CLS_TD_PDF_PDFFieldTextDictionary 64
#define CLS_TD_PDF_PDFFileSpecificationDictionary 65
#define CLS_TD_PDF_PDFFixedPrintDictionary 66
#define CLS_TD_PDF_PDFFlateDecodeParameters 67
#define CLS_TD_PDF_PDFFont 68
#define CLS_TD_PDF_PDFFontDescriptor 69
#define CLS_TD_PDF_PDFFontDescriptor4CIDFont 70
#define CLS_TD_PDF_PDFFontDescriptorFlags 71
#define CLS_TD_PDF_PDFFontFileStream 72
#define CLS_TD_PDF_PDFFontMatrix 73
#define CLS_TD_PDF_PDFFontSubDictionary 74
#define CLS_TD_PDF_PDFFontWidthsArray 75
#define CLS_TD_PDF_PDFGoTo3DViewActionDictionary 76
#define CLS_TD_PDF_PDFGoToActionDictionary 77
#define CLS_TD_PDF_PDFICCBasedStream 78
#define CLS_TD_PDF_PDFICCBasedStreamDictionary 79
#define CLS_TD_PDF_PDFIStream 80
#define CLS_TD_PDF_PDFImageDictionary 81
#define CLS_TD_PDF_PDFIndexedColorSpace 82
#define CLS_TD_PDF_PDFIndexedRGBColorSpace 83
#define CLS_TD_PDF_PDFInteger 84
#define CLS_TD_PDF_PDFInteractiveFormDictionary 85
#define CLS_TD_PDF_PDFJavaScriptActionDictionary 86
#define CLS_TD_PDF_PDFLinkAnnotationDictionary 87
#define CLS_TD_PDF_PDFLiteralString 88
#define CLS_TD_PDF_PDFMarkupAnnotationDictionary 89
#define CLS_TD_PDF_PDFMeasureDictionary 90
#define CLS_TD_PDF_PDFMemoryStream 91
#define CLS_TD_PDF_PDFMetadataStreamDictionary 92
#define CLS_TD_PDF_PDFName 93
#define CLS_TD_PDF_PDFNameTreeNodeDictionary 94
#define CLS_TD_PDF_PDFNameTreeNodeNamesElement 95
#define CLS_TD_PDF_PDFNamesDictionary 96
#define CLS_TD_PDF_PDFNullObject 97
#define CLS_TD_PDF_PDFNumber 98
#define CLS_TD_PDF_PDFNumberFormatDictionary 99
#define CLS_TD_PDF_PDFNumberTreeNodeDictionary 100
#define CLS_TD_PDF_PDFOCGroupDictionary 101
#define CLS_TD_PDF_PDFOCPropertiesDictionary 102
#define CLS_TD_PDF_PDFOutlineDictionary 103
#define CLS_TD_PDF_PDFOutlineItemDictionary 104
#define CLS_TD_PDF_PDFOutputIntentsDictionary 105
#define CLS_TD_PDF_PDFPageDictionary 106
#define CLS_TD_PDF_PDFPageLabelDictionary 107
#define CLS_TD_PDF_PDFPageNodeDictionary 108
#define CLS_TD_PDF_PDFPopupAnnotationDictionary 109
#define CLS_TD_PDF_PDFProjectionDictionary 110
#define CLS_TD_PDF_PDFPropertiesSubDictionary 111
#define CLS_TD_PDF_PDFRGBStream 112
#define CLS_TD_PDF_PDFResourceDictionary 113
#define CLS_TD_PDF_PDFShadingDictionary 114
#define CLS_TD_PDF_PDFShadingPattern 115
#define CLS_TD_PDF_PDFShadingSubDictionary 116
#define CLS_TD_PDF_PDFSquareAnnotationDictionary 117
#define CLS_TD_PDF_PDFStateAppearanceSubDictionary 118
#define CLS_TD_PDF_PDFStream 119
#define CLS_TD_PDF_PDFStreamDictionary 120
#define CLS_TD_PDF_PDFSubDictionary 121
#define CLS_TD_PDF_PDFTempFileStream 122
#define CLS_TD_PDF_PDFTextAnnotationDictionary 123
#define CLS_TD_PDF_PDFTextString 124
#define CLS_TD_PDF_PDFTilingPattern 125
#define CLS_TD_PDF_PDFTilingPatternDictionary 126
#define CLS_TD_PDF_PDFToUnicodeCMap 127
#define CLS_TD_PDF_PDFTriggerEventsDictionary 128
#define CLS_TD_PDF_PDFType0Font 129
#define CLS_TD_PDF_PDFType3Font 130
#define CLS_TD_PDF_PDFURIActionDictionary 131
#define CLS_TD_PDF_PDFUnicodeTextStream 132
#define CLS_TD_PDF_PDFViewportDictionary 133
#define CLS_TD_PDF_PDFWatermarkAnnotationDictionary 134
#define CLS_TD_PDF_PDFWidgetAnnotationDictionary 135
#define CLS_TD_PDF_PDFXObject 136
#define CLS_TD_PDF_PDFXObjectDictionary 137
#define CLS_TD_PDF_PDFXObjectForm 138
#define CLS_TD_PDF_PDFXObjectFormDictionary 139
#define CLS_TD_PDF_PdfExtGState 140
#define CLS_TD_PDF_PDFDocument 141
#define CLS_tm 142
#define CLS_OdTimeStamp 143
#define CLS_OdError 144
#define CLS_OdEdEmptyInput 145
#define CLS_OdEdOtherInput 146
#define CLS_OdUInt16Array 147
#define CLS_OdInt16Array 148
#define CLS_TD_DWF_IMPORT_OdDwfImport 149
void CSharp_RcsFileServices_delete_tm(void* p0);
void* CSharp_RcsFileServices_new_tm(void);
int CSharp_RcsFileServices_tm_tm_hour_get(void* p0);
void CSharp_RcsFileServices_tm_tm_hour_set(void* p0, int p1);
int CSharp_RcsFileServices_tm_tm_isdst_get(void* p0);
void CSharp_RcsFileServices_tm_tm_isdst_set(void* p0, int p1);
int CSharp_RcsFileServices_tm_tm_mday_get(void* p0);
void CSharp_RcsFileServices_tm_tm_mday_set(void* p0, int p1);
int CSharp_RcsFileServices_tm_tm_min_get(void* p0);
void CSharp_RcsFileServices_tm_tm_min_set(void* p0, int p1);
int CSharp_RcsFileServices_tm_tm_mon_get(void* p0);
void CSharp_RcsFileServices_tm_tm_mon_set(void* p0, int p1);
int CSharp_RcsFileServices_tm_tm_sec_get(void* p0);
void CSharp_RcsFileServices_tm_tm_sec_set(void* p0, int p1);
int CSharp_RcsFileServices_tm_tm_wday_get(void* p0);
void CSharp_RcsFileServices_tm_tm_wday_set(void* p0, int p1);
int CSharp_RcsFileServices_tm_tm_yday_get(void* p0);
void CSharp_RcsFileServices_tm_tm_yday_set(void* p0, int p1);
int CSharp_RcsFileServices_tm_tm_year_get(void* p0);
void CSharp_RcsFileServices_tm_tm_year_set(void* p0, int p1);
void CSharp_TD_BrepBuilderFiller_delete_tm(void* p0);
void* CSharp_TD_BrepBuilderFiller_new_tm(void);
int CSharp_TD_BrepBuilderFiller_tm_tm_hour_get(void* p0);
void CSharp_TD_BrepBuilderFiller_tm_tm_hour_set(void* p0, int p1);
int CSharp_TD_BrepBuilderFiller_tm_tm_isdst_get(void* p0);
void CSharp_TD_BrepBuilderFiller_tm_tm_isdst_set(void* p0, int p1);
int CSharp_TD_BrepBuilderFiller_tm_tm_mday_get(void* p0);
void CSharp_TD_BrepBuilderFiller_tm_tm_mday_set(void* p0, int p1);
int CSharp_TD_BrepBuilderFiller_tm_tm_min_get(void* p0);
void CSharp_TD_BrepBuilderFiller_tm_tm_min_set(void* p0, int p1);
int CSharp_TD_BrepBuilderFiller_tm_tm_mon_get(void* p0);
void CSharp_TD_BrepBuilderFiller_tm_tm_mon_set(void* p0, int p1);
int CSharp_TD_BrepBuilderFiller_tm_tm_sec_get(void* p0);
void CSharp_TD_BrepBuilderFiller_tm_tm_sec_set(void* p0, int p1);
int CSharp_TD_BrepBuilderFiller_tm_tm_wday_get(void* p0);
void CSharp_TD_BrepBuilderFiller_tm_tm_wday_set(void* p0, int p1);
int CSharp_TD_BrepBuilderFiller_tm_tm_yday_get(void* p0);
void CSharp_TD_BrepBuilderFiller_tm_tm_yday_set(void* p0, int p1);
int CSharp_TD_BrepBuilderFiller_tm_tm_year_get(void* p0);
void CSharp_TD_BrepBuilderFiller_tm_tm_year_set(void* p0, int p1);
char* CSharp_TD_Dwf7Import_HANDLEFORMAT_get(void);
int CSharp_TD_Dwf7Import_ODCHAR_IS_INT16LE_get(void);
int CSharp_TD_Dwf7Import_OD_SIZEOF_INT_get(void);
int CSharp_TD_Dwf7Import_OD_SIZEOF_LONG_get(void);
int CSharp_TD_Dwf7Import_OD_SIZEOF_PTR_get(void);
char* CSharp_TD_Dwf7Import_PERCENT18LONG_get(void);
char* CSharp_TD_Dwf7Import_PRIX64_get(void);
char* CSharp_TD_Dwf7Import_PRId64_get(void);
char* CSharp_TD_Dwf7Import_PRIu64_get(void);
char* CSharp_TD_Dwf7Import_PRIx64_get(void);
unsigned CSharp_TD_Dwf7Import_UINT_MAX_get(void);
unsigned CSharp_TD_Dwf7Import_ULONG_MAX_get(void);
int CSharp_TD_Dwf7Import__MSC_VER_get(void);
void* CSharp_TD_Dwf7Import_createDwfImporter(void);
void CSharp_TD_Dwf7Import_throw_native_OdError__SWIG_0(void* p0);
void CSharp_TD_Dwf7Import_throw_native_OdError__SWIG_1(void* p0);
void CSharp_TD_Dwf7Import_throw_native_OdError__SWIG_2(void* p0);
void CSharp_TD_Dwf7Import_throw_native_exception_string(const char* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dActivationDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dActivationDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dActivationDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDF3dActivationDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dActivationDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dActivationDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnimationStyleDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnimationStyleDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnimationStyleDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnimationStyleDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnimationStyleDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnimationStyleDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnnotationDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnnotationDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnnotationDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnnotationDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnnotationDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dAnnotationDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dBackgroundDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dBackgroundDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dBackgroundDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDF3dBackgroundDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dBackgroundDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dBackgroundDictionary_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_getSubtype(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_setSubtype(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dLightingSchemeDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dNodeDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dNodeDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dNodeDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDF3dNodeDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dNodeDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dNodeDictionary_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_getSubtype(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_setSubtype(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dRenderModeDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dStreamDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dStreamDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dStreamDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDF3dStreamDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dStreamDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dStreamDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_createObject__SWIG_1(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_getData(void* p0, const char* p1, unsigned p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_getDictionary(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_putData(void* p0, const char* p1, unsigned p2);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dStream_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_createObject__SWIG_1(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_getIN(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_setIN(void* p0, void* p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDF3dViewDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFActionDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFActionDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFActionDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFActionDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFActionDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFActionDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationFlags_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationFlags_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationFlags_createObject__SWIG_1(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationFlags_getBit(void* p0, int p1);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationFlags_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationFlags_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationFlags_setBit(void* p0, int p1, int p2);
int CSharp_TD_PDFToolkit_TD_PDF_PDFAnnotationFlags_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceCharacteristicsDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceCharacteristicsDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceCharacteristicsDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceCharacteristicsDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceCharacteristicsDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceCharacteristicsDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFAppearanceDictionary_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFArray_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFArray_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFArray_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFArray_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFArray_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFArray_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFArray_push_bool(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFArray_push_int(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFArray_push_number(void* p0, double p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFArray_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFBaseObject_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFBaseObject_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFBaseString_Assign(void* p0, const char* p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFBaseString_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFBaseString_SWIGUpcast(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFBaseString_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFBaseString_isKindOf(void* p0, int p1);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFBaseString_str__SWIG_0(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFBaseString_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_createObject__SWIG_1(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_createObject__SWIG_2(void* p0, int p1, int p2);
int CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_getBool(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_setBool(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFBoolean_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFBorderStyleDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFBorderStyleDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFBorderStyleDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFBorderStyleDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFBorderStyleDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFBorderStyleDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCCITTFaxDecodeParameters_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCCITTFaxDecodeParameters_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCCITTFaxDecodeParameters_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCCITTFaxDecodeParameters_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCCITTFaxDecodeParameters_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCCITTFaxDecodeParameters_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont0_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont0_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont0_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont0_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont0_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont0_truncateFont__SWIG_0(void* p0, unsigned short p1, unsigned short p2);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont0_truncateFont__SWIG_1(void* p0, unsigned short p1, unsigned short p2, void* p3);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont0_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_truncateFont__SWIG_0(void* p0, unsigned short p1, unsigned short p2);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_truncateFont__SWIG_1(void* p0, unsigned short p1, unsigned short p2, void* p3, int p4);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_truncateFont__SWIG_2(void* p0, unsigned short p1, unsigned short p2, void* p3);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont2_type(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_FillWidthsArray(void* p0, void* p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_truncate__SWIG_0(void* p0, unsigned short p1, unsigned short p2);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_truncate__SWIG_1(void* p0, void* p1, unsigned* p2);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFontWidthsArray_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont_SWIGUpcast(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont_truncateFont(void* p0, unsigned short p1, unsigned short p2);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDFont_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDSystemInfo_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDSystemInfo_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDSystemInfo_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCIDSystemInfo_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDSystemInfo_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCIDSystemInfo_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCMapDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCMapDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCMapDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCMapDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCMapDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCMapDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCMap_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCMap_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCMap_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCMap_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCMap_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCMap_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCatalogDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCatalogDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCatalogDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCatalogDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCatalogDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCatalogDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCharProcDictionary_SWIGUpcast(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCharProcDictionary_addChar(void* p0, unsigned short p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCharProcDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCharProcDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCharProcDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCharProcDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCharProcDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionColorsDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionColorsDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionColorsDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionColorsDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionColorsDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionColorsDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFieldDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFieldDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFieldDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFieldDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFieldDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFieldDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFoldersDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFoldersDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFoldersDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFoldersDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFoldersDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionFoldersDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSchemaDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSchemaDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSchemaDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSchemaDictionary_getDefBase(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSchemaDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSchemaDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSchemaDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSortDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSortDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSortDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSortDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSortDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSortDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSplitDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSplitDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSplitDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSplitDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSplitDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFCollectionSplitDictionary_type(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_AddColorIndexRangeMask(void* p0, unsigned char p1, unsigned char p2);
void CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_AddColorRangeMask(void* p0, unsigned char p1, unsigned char p2, unsigned char p3, unsigned char p4, unsigned char p5, unsigned char p6);
void CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_AddSingleColorIndexMask(void* p0, unsigned char p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_AddSingleColorMask(void* p0, unsigned char p1, unsigned char p2, unsigned char p3);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFColorKeyMaskArray_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFColorSpaceSubDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFColorSpaceSubDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFColorSpaceSubDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFColorSpaceSubDictionary_getDefBase(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFColorSpaceSubDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFColorSpaceSubDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFColorSpaceSubDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDCTDecodeParameters_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDCTDecodeParameters_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDCTDecodeParameters_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFDCTDecodeParameters_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDCTDecodeParameters_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDCTDecodeParameters_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDate_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDate_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDate_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDate_createObject__SWIG_1(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFDate_get(void* p0, void* p1, signed char* p2, signed char* p3);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFDate_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDate_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDate_isOffset2LocalDateValid(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFDate_setOffset2Unknown(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDate_set__SWIG_0(void* p0, void* p1, signed char p2, signed char p3);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDate_set__SWIG_1(void* p0, void* p1, signed char p2);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDate_set__SWIG_2(void* p0, void* p1);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFDate_toString__SWIG_0(void* p0, int p1);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFDate_toString__SWIG_1(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDate_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDecodeParametersDictionary_SWIGUpcast(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFDecodeParametersDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDecodeParametersDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDecodeParametersDictionary_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDeviceGrayColorSpace_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDeviceGrayColorSpace_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDeviceGrayColorSpace_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDeviceGrayColorSpace_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFDeviceGrayColorSpace_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDeviceGrayColorSpace_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDeviceGrayColorSpace_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDifferencesArray_SWIGUpcast(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDifferencesArray_add(void* p0, unsigned short p1, const char* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDifferencesArray_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDifferencesArray_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFDifferencesArray_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDifferencesArray_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDifferencesArray_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDocumentInformation_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDocumentInformation_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDocumentInformation_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFDocumentInformation_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDocumentInformation_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDocumentInformation_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileParamsDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileParamsDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileParamsDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileParamsDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileParamsDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileParamsDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStreamDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStreamDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStreamDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStreamDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStreamDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStreamDictionary_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_createObject__SWIG_1(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_getData(void* p0, const char* p1, unsigned p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_getDictionary(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_putData(void* p0, const char* p1, unsigned p2);
int CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFileStream_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFontStreamDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFontStreamDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFontStreamDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFontStreamDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFontStreamDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFEmbeddedFontStreamDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFEncodingDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFEncodingDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFEncodingDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFEncodingDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFEncodingDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFEncodingDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFExtGStateSubDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFExtGStateSubDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFExtGStateSubDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFExtGStateSubDictionary_getDefBase(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFExtGStateSubDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFExtGStateSubDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFExtGStateSubDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldBtnDictionary_SWIGUpcast(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldBtnDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldBtnDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldBtnDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldCheckBoxDictionary_SWIGUpcast(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldCheckBoxDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldCheckBoxDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldCheckBoxDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldChoiceDictionary_SWIGUpcast(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldChoiceDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldChoiceDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldChoiceDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldComboBoxDictionary_SWIGUpcast(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldComboBoxDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldComboBoxDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldComboBoxDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldDictionary_SWIGUpcast(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldFlags_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldFlags_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldFlags_createObject__SWIG_1(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldFlags_getBit(void* p0, int p1);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldFlags_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldFlags_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFFieldFlags_setBit(void* p0, int p1, int p2);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldFlags_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldListBoxDictionary_SWIGUpcast(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldListBoxDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldListBoxDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldListBoxDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldRadioBtnDictionary_SWIGUpcast(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldRadioBtnDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldRadioBtnDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldRadioBtnDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldSignDictionary_SWIGUpcast(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldSignDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldSignDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldSignDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldTextDictionary_SWIGUpcast(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFieldTextDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldTextDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFieldTextDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFileSpecificationDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFileSpecificationDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFileSpecificationDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFileSpecificationDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFileSpecificationDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFileSpecificationDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFixedPrintDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFixedPrintDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFixedPrintDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFixedPrintDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFixedPrintDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFixedPrintDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFlateDecodeParameters_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFlateDecodeParameters_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFlateDecodeParameters_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFlateDecodeParameters_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFlateDecodeParameters_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFlateDecodeParameters_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor4CIDFont_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor4CIDFont_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor4CIDFont_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor4CIDFont_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor4CIDFont_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor4CIDFont_truncateFont(void* p0, unsigned short p1, unsigned short p2);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor4CIDFont_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptorFlags_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptorFlags_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptorFlags_createObject__SWIG_1(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptorFlags_getBit(void* p0, int p1);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptorFlags_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptorFlags_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptorFlags_setBit(void* p0, int p1, int p2);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptorFlags_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFontDescriptor_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_createObject__SWIG_1(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_getData(void* p0, const char* p1, unsigned p2);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_getFontFileName(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_putData(void* p0, const char* p1, unsigned p2);
void CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_setFontFileName(void* p0, const char* p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFontFileStream_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontMatrix_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontMatrix_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontMatrix_createObject__SWIG_1(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFFontMatrix_get(void* p0, double* p1, double* p2, double* p3, double* p4, double* p5, double* p6);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFontMatrix_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFontMatrix_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFFontMatrix_set(void* p0, double p1, double p2, double p3, double p4, double p5, double p6);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFontMatrix_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontSubDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontSubDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontSubDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFontSubDictionary_getRealClassName(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontSubDictionary_hasFont(void* p0, const char* p1, void* p2, const char* p3);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFontSubDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFontSubDictionary_type(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFFontWidthsArray_FillWidthsArray__SWIG_0(void* p0, void* p1, unsigned p2);
void CSharp_TD_PDFToolkit_TD_PDF_PDFFontWidthsArray_FillWidthsArray__SWIG_1(void* p0, int p1, unsigned p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontWidthsArray_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontWidthsArray_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFontWidthsArray_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFontWidthsArray_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFontWidthsArray_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFontWidthsArray_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFGoTo3DViewActionDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFGoTo3DViewActionDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFGoTo3DViewActionDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFGoTo3DViewActionDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFGoTo3DViewActionDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFGoTo3DViewActionDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFGoToActionDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFGoToActionDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFGoToActionDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFGoToActionDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFGoToActionDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFGoToActionDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStreamDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStreamDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStreamDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStreamDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStreamDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStreamDictionary_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStream_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStream_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStream_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStream_createObject__SWIG_1(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStream_getDictionary(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStream_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStream_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFICCBasedStream_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFImageDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFImageDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFImageDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFImageDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFImageDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFImageDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedRGBColorSpace_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedRGBColorSpace_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedRGBColorSpace_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedRGBColorSpace_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedRGBColorSpace_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedRGBColorSpace_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_createObject__SWIG_1(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_createObject__SWIG_2(void* p0, int p1, int p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_createObject__SWIG_3(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_getInt32(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_setInt32(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFInteger_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFInteractiveFormDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFInteractiveFormDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFInteractiveFormDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFInteractiveFormDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFInteractiveFormDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFInteractiveFormDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFJavaScriptActionDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFJavaScriptActionDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFJavaScriptActionDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFJavaScriptActionDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFJavaScriptActionDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFJavaScriptActionDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFLinkAnnotationDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFLinkAnnotationDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFLinkAnnotationDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFLinkAnnotationDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFLinkAnnotationDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFLinkAnnotationDictionary_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_createObject__SWIG_1(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_createObject__SWIG_2(void* p0, const char* p1, int p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_createObject__SWIG_3(void* p0, const char* p1);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFLiteralString_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFMarkupAnnotationDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFMarkupAnnotationDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFMarkupAnnotationDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFMarkupAnnotationDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFMarkupAnnotationDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFMarkupAnnotationDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFMeasureDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFMeasureDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFMeasureDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFMeasureDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFMeasureDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFMeasureDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFMemoryStream_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFMemoryStream_createObject(void);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFMemoryStream_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFMemoryStream_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFMemoryStream_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFMetadataStreamDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFMetadataStreamDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFMetadataStreamDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFMetadataStreamDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFMetadataStreamDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFMetadataStreamDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeDictionary_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_createObject__SWIG_1(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_createObject__SWIG_2(void* p0, const char* p1, void* p2, int p3);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_createObject__SWIG_3(void* p0, const char* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_getObject(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_isKindOf(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_name__SWIG_0(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNameTreeNodeNamesElement_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFName_Assign(void* p0, const char* p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFName_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFName_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFName_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFName_createObject__SWIG_1(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFName_createObject__SWIG_2(void* p0, const char* p1, int p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFName_createObject__SWIG_3(void* p0, const char* p1);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFName_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFName_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFName_setAsUnicodeString(void* p0, const char* p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFName_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNamesDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNamesDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNamesDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFNamesDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNamesDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNamesDictionary_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNullObject_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNullObject_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNullObject_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNullObject_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFNullObject_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNullObject_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNullObject_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNumberFormatDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNumberFormatDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNumberFormatDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFNumberFormatDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNumberFormatDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNumberFormatDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNumberTreeNodeDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNumberTreeNodeDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNumberTreeNodeDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFNumberTreeNodeDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNumberTreeNodeDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNumberTreeNodeDictionary_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_createObject__SWIG_1(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_createObject__SWIG_2(void* p0, double p1, int p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_createObject__SWIG_3(void* p0, double p1);
double CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_getDouble(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_setDouble(void* p0, double p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFNumber_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFOCGroupDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFOCGroupDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFOCGroupDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFOCGroupDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFOCGroupDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFOCGroupDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFOCPropertiesDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFOCPropertiesDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFOCPropertiesDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFOCPropertiesDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFOCPropertiesDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFOCPropertiesDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineDictionary_type(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineItemDictionary_AddOutlineItem(void* p0, void* p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineItemDictionary_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineItemDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineItemDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineItemDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineItemDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineItemDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFOutlineItemDictionary_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFOutputIntentsDictionary_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFOutputIntentsDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFOutputIntentsDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFOutputIntentsDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFOutputIntentsDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFOutputIntentsDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFOutputIntentsDictionary_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_createObject__SWIG_1(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_getParent(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_setParent(void* p0, void* p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFPageDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPageLabelDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPageLabelDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPageLabelDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFPageLabelDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFPageLabelDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFPageLabelDictionary_type(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_AddKids__SWIG_0(void* p0, void* p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_AddKids__SWIG_1(void* p0, void* p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_Export(void* p0, void* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_createObject__SWIG_1(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_getParent(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_setParent(void* p0, void* p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFPageNodeDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPopupAnnotationDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPopupAnnotationDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPopupAnnotationDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFPopupAnnotationDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFPopupAnnotationDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFPopupAnnotationDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFProjectionDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFProjectionDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFProjectionDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFProjectionDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFProjectionDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFProjectionDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPropertiesSubDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPropertiesSubDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFPropertiesSubDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFPropertiesSubDictionary_getDefBase(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFPropertiesSubDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFPropertiesSubDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFPropertiesSubDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFRGBStream_SWIGUpcast(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFRGBStream_addRGB__SWIG_0(void* p0, void* p1, unsigned p2);
void CSharp_TD_PDFToolkit_TD_PDF_PDFRGBStream_addRGB__SWIG_1(void* p0, unsigned char p1, unsigned char p2, unsigned char p3);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFRGBStream_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFRGBStream_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFRGBStream_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFRGBStream_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFRGBStream_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFResourceDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFResourceDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFResourceDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFResourceDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFResourceDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFResourceDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFShadingDictionary_SWIGUpcast(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFShadingDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFShadingDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFShadingDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFShadingPattern_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFShadingPattern_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFShadingPattern_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFShadingPattern_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFShadingPattern_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFShadingPattern_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFShadingSubDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFShadingSubDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFShadingSubDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFShadingSubDictionary_getDefBase(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFShadingSubDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFShadingSubDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFShadingSubDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFSquareAnnotationDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFSquareAnnotationDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFSquareAnnotationDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFSquareAnnotationDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFSquareAnnotationDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFSquareAnnotationDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFStateAppearanceSubDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFStateAppearanceSubDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFStateAppearanceSubDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFStateAppearanceSubDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFStateAppearanceSubDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFStateAppearanceSubDictionary_type(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_AddItem(void* p0, const char* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_AddUniqueProperty(void* p0, const char* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_FindByValue(void* p0, void* p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_SWIGUpcast(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_addItem(void* p0, const char* p1, void* p2);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_getDefBase(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFSubDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTempFileStream_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTempFileStream_createObject(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFTempFileStream_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFTempFileStream_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFTempFileStream_putByte(void* p0, unsigned char p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFTempFileStream_putBytes(void* p0, void* p1, unsigned p2);
int CSharp_TD_PDFToolkit_TD_PDF_PDFTempFileStream_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTextAnnotationDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTextAnnotationDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTextAnnotationDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFTextAnnotationDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFTextAnnotationDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFTextAnnotationDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPatternDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPatternDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPatternDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPatternDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPatternDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPatternDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_createObject__SWIG_1(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_dictionary(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_expandMaxLw(void* p0, double p1);
double CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_getMaxLw(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_setTraits(void* p0, double p1, unsigned p2, unsigned p3, unsigned short p4, unsigned short p5, int p6, int p7);
int CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_type(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFTilingPattern_w(void* p0, double p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFToUnicodeCMap_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFToUnicodeCMap_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFToUnicodeCMap_createObject__SWIG_1(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFToUnicodeCMap_fillStream(void* p0, void* p1);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFToUnicodeCMap_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFToUnicodeCMap_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFToUnicodeCMap_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTriggerEventsDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTriggerEventsDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTriggerEventsDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFTriggerEventsDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFTriggerEventsDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFTriggerEventsDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_truncateFont__SWIG_0(void* p0, unsigned short p1, unsigned short p2);
int CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_truncateFont__SWIG_1(void* p0, unsigned short p1, unsigned short p2, void* p3, int p4);
int CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_truncateFont__SWIG_2(void* p0, unsigned short p1, unsigned short p2, void* p3);
int CSharp_TD_PDFToolkit_TD_PDF_PDFType0Font_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_createObject__SWIG_1(void* p0);
double CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_getLineWeigth(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_getRealClassName(void* p0);
double CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_getScale(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_setLineWeigth(void* p0, double p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_setScale(void* p0, double p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFType3Font_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFURIActionDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFURIActionDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFURIActionDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFURIActionDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFURIActionDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFURIActionDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFUnicodeTextStream_SWIGUpcast(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFUnicodeTextStream_addString(void* p0, const char* p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFUnicodeTextStream_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFUnicodeTextStream_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFUnicodeTextStream_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFUnicodeTextStream_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFUnicodeTextStream_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFViewportDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFViewportDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFViewportDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFViewportDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFViewportDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFViewportDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFWatermarkAnnotationDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFWatermarkAnnotationDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFWatermarkAnnotationDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFWatermarkAnnotationDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFWatermarkAnnotationDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFWatermarkAnnotationDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFWidgetAnnotationDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFWidgetAnnotationDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFWidgetAnnotationDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFWidgetAnnotationDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFWidgetAnnotationDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFWidgetAnnotationDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectDictionary_SWIGUpcast(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectFormDictionary_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectFormDictionary_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectFormDictionary_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectFormDictionary_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectFormDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectFormDictionary_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_createObject__SWIG_1(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_dictionary(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_expandMaxLw(void* p0, double p1);
double CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_getMaxLw(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_isKindOf(void* p0, int p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_setTraits(void* p0, double p1, unsigned p2, unsigned p3, unsigned short p4, unsigned short p5, int p6, int p7);
int CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_type(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFXObjectForm_w(void* p0, double p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFXObject_SWIGUpcast(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFXObject_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFXObject_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFXObject_type(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PdfExtGState_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PdfExtGState_createObject__SWIG_0(void* p0, int p1);
void* CSharp_TD_PDFToolkit_TD_PDF_PdfExtGState_createObject__SWIG_1(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PdfExtGState_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PdfExtGState_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PdfExtGState_type(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dActivationDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dAnimationStyleDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dAnnotationDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dBackgroundDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dLightingSchemeDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dNodeDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dRenderModeDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dStream(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dStreamDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDF3dViewDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFActionDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFAnnotationDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFAnnotationFlags(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFAppearanceCharacteristicsDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFAppearanceDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFArray(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFBaseObject(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFBaseString(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFBoolean(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFBorderStyleDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCCITTFaxDecodeParameters(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCIDFont(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCIDFont0(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCIDFont2(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCIDFontWidthsArray(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCIDSystemInfo(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCMap(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCMapDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCatalogDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCharProcDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCollectionColorsDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCollectionDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCollectionFieldDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCollectionFoldersDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCollectionSchemaDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCollectionSortDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFCollectionSplitDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFColorKeyMaskArray(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFColorSpaceSubDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFDCTDecodeParameters(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFDate(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFDecodeParametersDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFDeviceGrayColorSpace(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFDifferencesArray(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFDocumentInformation(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFEmbeddedFileParamsDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFEmbeddedFileStream(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFEmbeddedFileStreamDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFEmbeddedFontStreamDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFEncodingDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFExtGStateSubDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldBtnDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldCheckBoxDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldChoiceDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldComboBoxDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldFlags(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldListBoxDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldRadioBtnDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldSignDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFieldTextDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFileSpecificationDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFixedPrintDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFlateDecodeParameters(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFontDescriptor(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFontDescriptor4CIDFont(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFontDescriptorFlags(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFontFileStream(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFontMatrix(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFontSubDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFontWidthsArray(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFGoTo3DViewActionDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFGoToActionDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFICCBasedStream(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFICCBasedStreamDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFImageDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFIndexedRGBColorSpace(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFInteger(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFInteractiveFormDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFJavaScriptActionDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFLinkAnnotationDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFLiteralString(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFMarkupAnnotationDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFMeasureDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFMemoryStream(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFMetadataStreamDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFName(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFNameTreeNodeDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFNameTreeNodeNamesElement(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFNamesDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFNullObject(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFNumber(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFNumberFormatDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFNumberTreeNodeDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFOCGroupDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFOCPropertiesDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFOutlineDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFOutlineItemDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFOutputIntentsDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFPageDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFPageLabelDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFPageNodeDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFPopupAnnotationDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFProjectionDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFPropertiesSubDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFRGBStream(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFResourceDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFShadingDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFShadingPattern(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFShadingSubDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFSquareAnnotationDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFStateAppearanceSubDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFSubDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFTempFileStream(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFTextAnnotationDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFTilingPattern(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFTilingPatternDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFToUnicodeCMap(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFTriggerEventsDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFType0Font(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFType3Font(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFURIActionDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFUnicodeTextStream(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFViewportDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFWatermarkAnnotationDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFWidgetAnnotationDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFXObject(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFXObjectDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFXObjectForm(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFXObjectFormDictionary(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PdfExtGState(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFObject(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFObject_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFObject_type(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFObject_getRealClassName(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFObject_Export(void* p0, void* p1, void* p2);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFDictionary(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFDictionary_type(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFDictionary_getRealClassName(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFDictionary_SWIGUpcast(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFStreamDictionary(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFStreamDictionary_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFStreamDictionary_type(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFStreamDictionary_getRealClassName(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFStreamDictionary_SWIGUpcast(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFStream(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFStream_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFStream_type(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFStream_getRealClassName(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFStream_SWIGUpcast(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFContentStream(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFContentStream_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFContentStream_type(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFContentStream_getRealClassName(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFContentStream_SWIGUpcast(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFContentStream4Type3(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFContentStream4Type3_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFContentStream4Type3_type(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFContentStream4Type3_getRealClassName(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFContentStream4Type3_SWIGUpcast(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFFont(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFont_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFont_type(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFFont_getRealClassName(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFFont_SWIGUpcast(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFont_truncateFont__SWIG_0(void* p0, unsigned short p1, unsigned short p2);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFont_truncateFont__SWIG_1(void* p0, unsigned short p1, unsigned short p2, void* p3, int p4);
int CSharp_TD_PDFToolkit_TD_PDF_PDFFont_truncateFont__SWIG_2(void* p0, unsigned short p1, unsigned short p2, void* p3);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFIndexedColorSpace(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedColorSpace_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedColorSpace_type(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedColorSpace_getRealClassName(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFIndexedColorSpace_SWIGUpcast(void* p0);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFTextString(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFTextString_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFTextString_type(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFTextString_getRealClassName(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTextString_SWIGUpcast(void* p0);
void* CSharp_TD_PDFToolkit_TD_PDF_PDFTextString_createObject__SWIG_3(void* p0, const char* p1);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFIStream(void* p0);
int CSharp_TD_PDFToolkit_TD_PDF_PDFIStream_isKindOf(void* p0, int p1);
int CSharp_TD_PDFToolkit_TD_PDF_PDFIStream_type(void* p0);
char* CSharp_TD_PDFToolkit_TD_PDF_PDFIStream_getRealClassName(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFIStream_putBytes(void* p0, void* p1, unsigned p2);
void CSharp_TD_PDFToolkit_TD_PDF_PDFIStream_putByte(void* p0, unsigned char p1);
long long CSharp_TD_PDFToolkit_TD_PDF_PDFIStream_tell(void* p0);
void CSharp_TD_PDFToolkit_TD_PDF_PDFIStream_seek(void* p0, long long p1);
void CSharp_TD_PDFToolkit_TD_PDF_PDFIStream_getBytes(void* p0, unsigned char* p1, unsigned p2);
void* CSharp_TD_PDFToolkit_new_TD_PDF_PDFDocument(void);
void CSharp_TD_PDFToolkit_delete_TD_PDF_PDFDocument(void* p0);
void CSharp_TD_Dwf7Import_delete_TD_DWF_IMPORT_OdDwfImport(void* p0);
char* CSharp_TD_Dwf7Import_TD_DWF_IMPORT_OdDwfImport_getRealClassName(void* p0);
void CSharp_TD_RootIntegrated_delete_OdError(void* p0);
void CSharp_TD_RootIntegrated_delete_OdEdEmptyInput(void* p0);
void* CSharp_TD_RootIntegrated_OdEdEmptyInput_SWIGUpcast(void* p0);
void* CSharp_TD_RootIntegrated_new_OdEdOtherInput(const char* p0);
void CSharp_TD_RootIntegrated_delete_OdEdOtherInput(void* p0);
void* CSharp_TD_RootIntegrated_OdEdOtherInput_SWIGUpcast(void* p0);
void* CSharp_TD_RootIntegrated_new_OdTimeStamp(void);
void CSharp_TD_RootIntegrated_delete_OdTimeStamp(void* p0);
void CSharp_TD_RootIntegrated_OdTimeStamp_setDate(void* p0, short p1, short p2, short p3);
void CSharp_TD_RootIntegrated_OdTimeStamp_getDate(void* p0, short* p1, short* p2, short* p3);
void CSharp_TD_RootIntegrated_OdTimeStamp_setTime(void* p0, short p1, short p2, short p3, short p4);
void CSharp_TD_RootIntegrated_delete_OdUInt16Array(void* p0);
void CSharp_TD_RootIntegrated_delete_OdInt16Array(void* p0);
#endif
