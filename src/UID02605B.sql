-- The rows screen UID02605B needs in the framework's tables: its query, its buttons, its captions and
-- defaults, and two try-out sessions (sign-in is another program's): TRY-ALL with every right, TRY-VIEW
-- with ACCESS alone.
INSERT INTO ZZUSQL VALUES ('QID02605B', 1, 'ZNCOMDTM', 'COMBO_CODE'), ('QID02605B', 2, 'ZNCOMDTM', 'COMBO_VALUE'),
	('QID02605B', 3, 'ZNCOMDTM', 'COMBO_NAME1'), ('QID02605B', 4, 'ZNCOMDTM', 'COMBO_NAME2'), ('QID02605B', 5, 'ZNCOMDTM', 'COMBO_NAME3'),
	('QID02605B', 6, 'ZNCOMDTM', 'COMBO_NAME4'), ('QID02605B', 7, 'ZNCOMDTM', 'ORDINAL');
INSERT INTO ZZBTNS VALUES ('BASIC', 'TOOL', 1, 'lbl_FIRST', 'RETRIEVE:FIRST', 'VIEW', 'VIEW'),
	('BASIC', 'TOOL', 2, 'lbl_PREV', 'RETRIEVE:PREV', 'VIEW', 'VIEW'), ('BASIC', 'TOOL', 3, 'lbl_NEXT', 'RETRIEVE:NEXT', 'VIEW', 'VIEW'),
	('BASIC', 'TOOL', 4, 'lbl_LAST', 'RETRIEVE:LAST', 'VIEW', 'VIEW'), ('BASIC', 'TOOL', 5, 'lbl_NEW', 'DEFAULT', 'ADDNEW', 'VIEW'),
	('BASIC', 'TOOL', 6, 'lbl_EDIT', 'RETRIEVE:EDIT', 'UPDATE', 'VIEW'), ('BASIC', 'TOOL', 7, 'lbl_SAVE', 'SAVE', 'VIEW', 'ADDNEW,UPDATE'),
	('BASIC', 'TOOL', 8, 'lbl_CANCEL', 'RETRIEVE:CANCEL', 'VIEW', 'ADDNEW,UPDATE'), ('BASIC', 'TOOL', 9, 'lbl_DELETE', 'DELETE', 'VIEW', 'VIEW');
INSERT INTO ZZDEFAULT VALUES ('UID02605B', 'ORDINAL', '1');
INSERT INTO ZZLIVE VALUES ('TRY-ALL', 'TRYALL', 'en'), ('TRY-VIEW', 'TRYVIEW', 'en');
INSERT INTO ZZDOCS_RIGHT VALUES ('UID02605B', 'TRYALL', 'ACCESS'), ('UID02605B', 'TRYALL', 'ADDNEW'), ('UID02605B', 'TRYALL', 'UPDATE'),
	('UID02605B', 'TRYALL', 'DELETE'), ('UID02605B', 'TRYALL', 'SECURITY_CODE'), ('UID02605B', 'TRYVIEW', 'ACCESS');
INSERT INTO ZZCAPTION VALUES ('UID02605B', 'lbl_UID02605B', 'COMDTM mixed code list'),
	('UID02605B', 'lbl_VIEW', 'View'), ('UID02605B', 'lbl_ADDNEW', 'New entry'), ('UID02605B', 'lbl_UPDATE', 'Editing'),
	('UID02605B', 'lbl_COMBO_CODE', 'List code'), ('UID02605B', 'lbl_COMBO_VALUE', 'Value'), ('UID02605B', 'lbl_COMBO_NAME1', 'Name 1'),
	('UID02605B', 'lbl_COMBO_NAME2', 'Name 2'), ('UID02605B', 'lbl_COMBO_NAME3', 'Name 3'), ('UID02605B', 'lbl_COMBO_NAME4', 'Name 4'),
	('UID02605B', 'lbl_ORDINAL', 'Order'), ('UID02605B', 'lbl_ZZLOOKUP_ANY_COLUMN', 'Any column'),
	('UID02605B', 'lbl_LOOKUP', 'Search'), ('UID02605B', 'lbl_PICKUP', 'Pick'),
	('UID02605B', 'lbl_FIRST', 'First'), ('UID02605B', 'lbl_PREV', 'Previous'), ('UID02605B', 'lbl_NEXT', 'Next'), ('UID02605B', 'lbl_LAST', 'Last'),
	('UID02605B', 'lbl_NEW', 'New'), ('UID02605B', 'lbl_EDIT', 'Edit'), ('UID02605B', 'lbl_SAVE', 'Save'), ('UID02605B', 'lbl_CANCEL', 'Cancel'),
	('UID02605B', 'lbl_DELETE', 'Delete'),
	('UID02605B', 'lbl_USECURITY_CODE1', 'Security code 1'), ('UID02605B', 'lbl_USECURITY_CODE2', 'Security code 2'),
	('UID02605B', 'lbl_USECURITY_CODE3', 'Security code 3'), ('UID02605B', 'lbl_USECURITY_CODE4', 'Security code 4'),
	('UID02605B', 'lbl_USECURITY_CODE5', 'Security code 5'), ('UID02605B', 'lbl_USECURITY_CODE6', 'Security code 6'),
	('UID02605B', 'lbl_USECURITY_RIGHT', 'Security right'), ('UID02605B', 'lbl_USTAGE_CODE', 'Stage'),
	('UID02605B', 'lbl_UZADD_DATE', 'Added on'), ('UID02605B', 'lbl_UZADD_USER', 'Added by'),
	('UID02605B', 'lbl_UZCHG_DATE', 'Changed on'), ('UID02605B', 'lbl_UZCHG_USER', 'Changed by'),
	('UID02605B', 'lbl_UXDIR_CODE', 'Folder'), ('UID02605B', 'lbl_XUID_CODE', 'Screen'),
	('UID02605B', 'DataMiss', 'is required'), ('UID02605B', 'DataExist', 'already exists'), ('UID02605B', 'DataNotFd', 'was not found'),
	('UID02605B', 'DataEOF', 'no entry after this one'), ('UID02605B', 'DataBOF', 'no entry before this one'),
	('UID02605B', 'DataBlank', 'there are no entries'), ('UID02605B', 'NotAccessRight', 'you may not open this screen'),
	('UID02605B', 'NotAddnewRight', 'you may not add entries'), ('UID02605B', 'NotUpdateRight', 'you may not change entries'),
	('UID02605B', 'NotDeleteRight', 'you may not delete entries');
