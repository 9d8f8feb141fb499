namespace ptdobjLib {
    /// <summary>
    /// Every member has an explicit number and UNKNOWN is 0, so a zero-initialised field or
    /// default(tagOVERWRITE_ANSWER) reads as UNKNOWN rather than as a real answer.
    /// </summary>
    public enum tagOVERWRITE_ANSWER {
        
        OVERWRITE_ANSWER_UNKNOWN = 0,
        
        OVERWRITE_ANSWER_CANCEL = 1,
        
        OVERWRITE_ANSWER_SKIP = 2,
        
        OVERWRITE_ANSWER_SKIP_ALL = 3,
        
        OVERWRITE_ANSWER_OVERWRITE = 4,
        
        OVERWRITE_ANSWER_OVERWRITE_ALL = 5,
    }
    
    /// <summary>
    /// Numbering starts at 1, so default(tagOVERWRITE_MODE) is 0, which has no named member; a mode
    /// has to be assigned explicitly rather than left at its default.
    /// </summary>
    public enum tagOVERWRITE_MODE {
        
        OVERWRITE_MODE_ASK = 1,
        
        OVERWRITE_MODE_OVERWRITE = 2,
        
        OVERWRITE_MODE_SKIP = 3,
    }
    
    /// <summary>
    /// The only member is 1, so a value of 0 means that member is not set.
    /// </summary>
    public enum tagPROJECTSAVEMODE {
        
        PROJECTSAVEMODE_INCLUDE_DOCS = 1,
    }
    
    public enum tagPROJECTSDLGMODE {
        
        PROJECTSDLGMODE_SELECT = 1,
        
        PROJECTSDLGMODE_EDIT = 2,
    }
    
    /// <summary>
    /// FULL is 0, so an unassigned value of this type means full rights; READONLY and NONE must be
    /// set explicitly.
    /// </summary>
    public enum tagPROP_ACCESS_RIGHTS {
        
        PAR_FULL = 0,
        
        PAR_READONLY = 1,
        
        PAR_NONE = 2,
    }
    
    /// <summary>
    /// Members run from 1 to 9 with no gaps, and 0 has no name, so the default value matches no
    /// data type here.
    /// </summary>
    public enum tagPROP_DATA_TYPE {
        
        PDT_BOOLEAN = 1,
        
        PDT_INT_1 = 2,
        
        PDT_INT_2 = 3,
        
        PDT_INT_4 = 4,
        
        PDT_SINGLELINE_STR = 5,
        
        PDT_MULTILINE_STR = 6,
        
        PDT_DATE = 7,
        
        PDT_GUID = 8,
        
        PDT_DIALOG = 9,
    }
    
    public enum tagPROP_MEMHEAD {
        
        PROP_MEMHEAD_TITLE = 1,
        
        PROP_MEMHEAD_SOURCE_LCID = 2,
        
        PROP_MEMHEAD_TARGET_LCID = 3,
        
        PROP_MEMHEAD_SOURCE_STR = 4,
        
        PROP_MEMHEAD_TARGET_STR = 5,
        
        PROP_MEMHEAD_GUID = 6,
        
        PROP_MEMHEAD_COMMENT = 7,
        
        PROP_MEMHEAD_RECORD_COUNT = 8,
        
        PROP_MEMHEAD_FILE_SIZE = 9,
        
        PROP_MEMHEAD_MOD_DATE = 10,
        
        PROP_MEMHEAD_HOLE_COUNT = 11,
    }
    
    public enum tagPROP_MEMORIESDLG {
        
        PROP_MEMORIESDLG_FILTER = 1,
        
        PROP_MEMORIESDLG_SHOWSHIFTPRESSED = 2,
    }
    
    /// <summary>
    /// Values run from 1 to 13 without gaps; code that stores these as integers depends on these
    /// exact numbers.
    /// </summary>
    public enum tagPROP_PROJECT {
        
        PROP_PROJECT_TITLE = 1,
        
        PROP_PROJECT_SOURCE_LCID = 2,
        
        PROP_PROJECT_TARGET_LCID = 3,
        
        PROP_PROJECT_SOURCE_STR = 4,
        
        PROP_PROJECT_TARGET_STR = 5,
        
        PROP_PROJECT_GUID = 6,
        
        PROP_PROJECT_COMMENT = 7,
        
        PROP_PROJECT_MEMORIES = 8,
        
        PROP_PROJECT_FUZZY_PERCENT = 9,
        
        PROP_PROJECT_SEGMENTATION_RULES = 10,
        
        PROP_PROJECT_FORMATING_PENALTY = 11,
        
        PROP_PROJECT_MT_TEMPLATE = 12,
        
        PROP_PROJECT_DOCUMENTS = 13,
    }
    
    public enum tagPROP_QUERY {
        
        PROP_QUERY_SOURCE = 1,
        
        PROP_QUERY_TARGET = 2,
        
        PROP_QUERY_DATE_FROM = 3,
        
        PROP_QUERY_DATE_TO = 4,
        
        PROP_QUERY_SEARCH_FLAGS = 5,
        
        PROP_QUERY_FUZZY_PERCENT = 6,
        
        PROP_QUERY_FORMATTING_PENALTY = 7,
        
        PROP_QUERY_PLACEABLE_PENALTY = 8,
        
        PROP_QUERY_CASE_SENT_FLAG = 9,
        
        PROP_QUERY_SOURCE_IF = 10,
        
        PROP_QUERY_USER = 11,
    }
    
    /// <summary>
    /// Numbers are explicit but not contiguous: SOURCE is 14 right after MT_TRANSLATION at 12, and
    /// no member has 13, so casting 13 to this type gives an unnamed value.
    /// </summary>
    public enum tagPROP_RECORDSET {
        
        PROP_RECORDSET_SOURCE_IF = 1,
        
        PROP_RECORDSET_TARGET = 2,
        
        PROP_RECORDSET_FORMAT_RANGES = 3,
        
        PROP_RECORDSET_MOD_DATE = 4,
        
        PROP_RECORDSET_FUZZY_PERCENT = 5,
        
        PROP_RECORDSET_MEMORY = 6,
        
        PROP_RECORDSET_POS_PARA = 7,
        
        PROP_RECORDSET_SEG_START = 8,
        
        PROP_RECORDSET_SEG_END = 9,
        
        PROP_RECORDSET_SOLDEVIO_RANGES = 10,
        
        PROP_RECORDSET_FUZZY_MATCH = 11,
        
        PROP_RECORDSET_MT_TRANSLATION = 12,
        
        PROP_RECORDSET_SOURCE = 14,
        
        PROP_RECORDSET_USER = 15,
        
        PROP_RECORDSET_RACH_IN_BASE = 16,
        
        PROP_RECORDSET_RACH_IN_QUERY = 17,
        
        PROP_RECORDSET_MATCH_COUNT = 18,
        
        PROP_RECORDSET_FUZZY_FORMAT_ONLY = 19,
    }
    
    /// <summary>
    /// Values are distinct powers of two, so they combine with bitwise OR into one integer:
    /// USE_WILDCARDS | USE_FUZZY is 1 | 4 = 5. A single flag is tested with (value &amp; flag) !=
    /// 0. The type has no Flags attribute, so ToString on a combination such as 5 prints the number
    /// rather than the member names.
    /// </summary>
    public enum tagQUERY_SEARCH_FLAGS {
        
        QUERY_SEARCH_FLAGS_USE_WILDCARDS = 1,
        
        QUERY_SEARCH_FLAGS_USE_REGEXP = 2,
        
        QUERY_SEARCH_FLAGS_USE_FUZZY = 4,
        
        QUERY_SEARCH_FLAGS_USE_CONCORDANCE = 8,
    }
    
    /// <summary>
    /// These are powers of two from 1 to 32: CAN_ADD_NEW | CAN_DELETE | CAN_FIND_TEXT is 7, and all
    /// six together make 63.
    /// </summary>
    public enum tagRECORDSETMODE {
        
        RECORDSETMODE_CAN_ADD_NEW = 1,
        
        RECORDSETMODE_CAN_DELETE = 2,
        
        RECORDSETMODE_CAN_FIND_TEXT = 4,
        
        RECORDSETMODE_CAN_FIND_MATCH = 8,
        
        RECORDSETMODE_CAN_MERGE = 16,
        
        RECORDSETMODE_CAN_SPLIT = 32,
    }
    
    /// <summary>
    /// These are bit values like the ones above: BACKWARDS | IGNORECASE is 3, and all three
    /// together make 7.
    /// </summary>
    public enum tagSEARCHFLAGS {
        
        SEARCHFLAGS_BACKWARDS = 1,
        
        SEARCHFLAGS_IGNORECASE = 2,
        
        SEARCHFLAGS_REGEXP = 4,
    }
    
    public enum tagSEGMENTRULETYPE {
        
        SEGMENTRULETYPE_RULE = 1,
        
        SEGMENTRULETYPE_EXCEPTION = 2,
    }
    
    /// <summary>
    /// This single flag has value 1, so zero means the flag is not set.
    /// </summary>
    public enum tagSEGMENT_FLAGS {
        
        SEGMENT_FLAGS_COPY_SOURCE = 1,
    }
    
    /// <summary>
    /// These are powers of two from 1 to 16: NO_MT | COPY_SOURCE is 1 | 8 = 9, and all five
    /// together make 31.
    /// </summary>
    public enum tagTRANSLATE_FLAGS {
        
        TRANSLATE_FLAGS_NO_MT = 1,
        
        TRANSLATE_FLAGS_SAVE_TM_INFO = 2,
        
        TRANSLATE_FLAGS_SAVE_MT_INFO = 4,
        
        TRANSLATE_FLAGS_COPY_SOURCE = 8,
        
        TRANSLATE_FLAGS_TO_FUZZY = 16,
    }
}
