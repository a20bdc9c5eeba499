-- hd_fax_cti local database, schema version FAX1.8-CL, SQLite dialect.
-- Derived only from the SQL in 001_HikariFAXDenwaCTIClient/src and 002_HikariFAXDenwaCTIPopupClient/src.
-- Column lengths are given only where the code states them (CREATE/ALTER in CTI_Client.DbUpgrade.cs).
-- SQLite does not enforce them.
-- PRIMARY KEYs marked "(inferred)" come from the code's exists-then-insert-or-update key pairs,
-- not from DDL.
-- The journal stays SQLite's default rollback journal (no WAL): InnerDB_Clear copies the
-- single file hd_fax_cti.sdf (CTI_Client.InnerDbAndPopup.cs:381-406).

-- ---------------------------------------------------------------- version
CREATE TABLE [M_DB_VER] (
  [ID]      NVARCHAR(2)  NOT NULL,
  [VERSION] NVARCHAR(20) NULL,
  CONSTRAINT [pk_M_DB_VER] PRIMARY KEY ([ID])
);

-- ---------------------------------------------------------------- settings, one row id='01'
CREATE TABLE [setting] (
  [id] NVARCHAR(2) NOT NULL,
  -- connection and PC
  [ip_addr] NVARCHAR, [listen_port] NVARCHAR, [txt_smart_connect_port] NVARCHAR, [pc_name] NVARCHAR,
  [gw_addr] NVARCHAR, [mac_addr] NVARCHAR, [inner_number] NVARCHAR(20),
  [client_access_flag] NVARCHAR,
  -- synchronisation
  [chk_auto_douki] NVARCHAR, [cmb_douki_kokyaku] NVARCHAR, [cmb_douki_tyakushin] NVARCHAR,
  [cmb_douki_fax] NVARCHAR, [cmb_douki_m2f] NVARCHAR, [cmb_douki_settei] NVARCHAR,
  -- which setting groups are synchronised
  [chk_popup] NVARCHAR, [chk_tyakushin] NVARCHAR, [chk_telno_kensaku] NVARCHAR,
  [chk_mail_account] NVARCHAR, [chk_tyakushin_mail] NVARCHAR,
  -- popup display
  [top_most] NVARCHAR, [disp_timer] NVARCHAR, [popup_disp] NVARCHAR, [disp_posi_normal] NVARCHAR,
  [disp_poji_mini] NVARCHAR, [popupMini_box_argb] NVARCHAR, [popupMini_back_argb] NVARCHAR,
  [trb_toumeido] NUMERIC, [chk_no_disp_on_fax] NVARCHAR, [Toast_Title] NVARCHAR,
  [Toast_tuuchi] NVARCHAR,
  -- incoming call sound / speech
  [tyakushin_dousa] NVARCHAR, [tou_mess] NVARCHAR, [mitou_mess1] NVARCHAR, [mitou_mess2] NVARCHAR,
  [wav_file] NVARCHAR, [tou_saisei_kaisu] NUMERIC, [mitou_saisei_kaisu] NUMERIC,
  -- mail account 1
  [USER_NM] NVARCHAR, [Mail] NVARCHAR, [AccountKbn] NVARCHAR, [RecvSvr_Addr] NVARCHAR,
  [RecvSvr_Port] NVARCHAR, [SendSvr_Addr] NVARCHAR, [SendSvr_Port] NVARCHAR, [RecvSvr_SSL] NVARCHAR,
  [SendSvr_SSL] NVARCHAR, [SMTP_Auth_Houshiki] NVARCHAR, [AccountNM] NVARCHAR, [MPasswd] NVARCHAR,
  [SMTP_Auth] NVARCHAR, [IMAP4_AccountNM] NVARCHAR, [RecvPoring] SMALLINT,
  [RecvPoringFlag] NVARCHAR,
  -- incoming call mail notification
  [Tsuuchi1] NVARCHAR, [Tsuuchi2] NVARCHAR, [Tsuuchi3] NVARCHAR, [Tsuuchi_Maddr_1] NVARCHAR,
  [Tsuuchi_Maddr_2] NVARCHAR, [Tsuuchi_Maddr_3] NVARCHAR, [MojiCode1] NVARCHAR,
  [MojiCode2] NVARCHAR, [MojiCode3] NVARCHAR, [Syurui1] NVARCHAR, [Syurui2] NVARCHAR,
  [Syurui3] NVARCHAR, [Mail_Title] NVARCHAR, [Mail_Title_FAX] NVARCHAR, [Oshirase] NVARCHAR,
  [Oshirase_FAX] NVARCHAR, [chk_mail_tsuuchi_houhou] NVARCHAR, [chk_fax_tenpu] NVARCHAR,
  -- web search by phone number
  [chk_web_1] NVARCHAR, [chk_web_2] NVARCHAR, [chk_web_3] NVARCHAR, [chk_web_4] NVARCHAR,
  [chk_web_5] NVARCHAR, [site_1] NVARCHAR, [site_2] NVARCHAR, [site_3] NVARCHAR, [site_4] NVARCHAR,
  [site_5] NVARCHAR, [url_str_1] NVARCHAR, [url_str_2] NVARCHAR, [url_str_3] NVARCHAR,
  [url_str_4] NVARCHAR, [url_str_5] NVARCHAR,
  -- program launch on incoming call
  [chk_prog1] NVARCHAR, [chk_prog2] NVARCHAR, [chk_prog3] NVARCHAR, [chk_prog4] NVARCHAR,
  [chk_prog5] NVARCHAR, [cmb_prog_jikyoku1] NVARCHAR, [cmb_prog_jikyoku2] NVARCHAR,
  [cmb_prog_jikyoku3] NVARCHAR, [cmb_prog_jikyoku4] NVARCHAR, [cmb_prog_jikyoku5] NVARCHAR,
  [txt_prog_path1] NVARCHAR, [txt_prog_path2] NVARCHAR, [txt_prog_path3] NVARCHAR,
  [txt_prog_path4] NVARCHAR, [txt_prog_path5] NVARCHAR,
  -- browser launch on incoming call
  [chk_brow1] NVARCHAR, [chk_brow2] NVARCHAR, [chk_brow3] NVARCHAR, [chk_brow4] NVARCHAR,
  [chk_brow5] NVARCHAR, [cmb_brow_jikyoku1] NVARCHAR, [cmb_brow_jikyoku2] NVARCHAR,
  [cmb_brow_jikyoku3] NVARCHAR, [cmb_brow_jikyoku4] NVARCHAR, [cmb_brow_jikyoku5] NVARCHAR,
  [txt_brow_url1] NVARCHAR, [txt_brow_url2] NVARCHAR, [txt_brow_url3] NVARCHAR,
  [txt_brow_url4] NVARCHAR, [txt_brow_url5] NVARCHAR,
  -- mail-to-fax
  [m2f_Cmb_MojiCode] NVARCHAR, [m2f_Mail] NVARCHAR,
  -- added FAX1.4-CL -> FAX1.5-CL (CTI_Client.DbUpgrade.cs:81-89)
  [jidou_outou_select] NVARCHAR(1), [txt_onsei_mongon] NVARCHAR(1000),
  [txt_onsei_wav_fname] NVARCHAR(255), [chk_jidou_tensou] NVARCHAR(1),
  [txt_tensousaki_sip_addr] NVARCHAR(100),
  -- added FAX1.5-CL -> FAX1.6-CL (CTI_Client.DbUpgrade.cs:99-127)
  [Line_Tsuuchi1] NVARCHAR(1), [Line_Tsuuchi2] NVARCHAR(1), [Line_Tsuuchi3] NVARCHAR(1),
  [Line_AccessToken1] NVARCHAR(60), [Line_AccessToken2] NVARCHAR(60),
  [Line_AccessToken3] NVARCHAR(60), [Line_Syurui1] NVARCHAR(20), [Line_Syurui2] NVARCHAR(20),
  [Line_Syurui3] NVARCHAR(20), [Line_Title] NVARCHAR(255), [Line_Title_FAX] NVARCHAR(255),
  [Line_Oshirase] NVARCHAR(1), [Line_Oshirase_FAX] NVARCHAR(1),
  [Line_chk_tsuuchi_houhou] NVARCHAR(1), [chk_tyakushin_line] NVARCHAR(1),
  -- added FAX1.6-CL -> FAX1.7-CL (CTI_Client.DbUpgrade.cs:226-289)
  [USER_NM2] NVARCHAR(40), [Mail2] NVARCHAR(60), [AccountKbn2] NVARCHAR(1),
  [RecvSvr_Addr2] NVARCHAR(60), [RecvSvr_Port2] NVARCHAR(10), [SendSvr_Addr2] NVARCHAR(60),
  [SendSvr_Port2] NVARCHAR(10), [RecvSvr_SSL2] NVARCHAR(1), [SendSvr_SSL2] NVARCHAR(1),
  [SMTP_Auth_Houshiki2] NVARCHAR(50), [AccountNM2] NVARCHAR(40), [MPasswd2] NVARCHAR(20),
  [SMTP_Auth2] NVARCHAR(1), [IMAP4_AccountNM2] NVARCHAR(40), [RecvPoring2] SMALLINT,
  [RecvPoringFlag2] NVARCHAR(1), [USER_NM3] NVARCHAR(40), [Mail3] NVARCHAR(60),
  [AccountKbn3] NVARCHAR(1), [RecvSvr_Addr3] NVARCHAR(60), [RecvSvr_Port3] NVARCHAR(10),
  [SendSvr_Addr3] NVARCHAR(60), [SendSvr_Port3] NVARCHAR(10), [RecvSvr_SSL3] NVARCHAR(1),
  [SendSvr_SSL3] NVARCHAR(1), [SMTP_Auth_Houshiki3] NVARCHAR(50), [AccountNM3] NVARCHAR(40),
  [MPasswd3] NVARCHAR(20), [SMTP_Auth3] NVARCHAR(1), [IMAP4_AccountNM3] NVARCHAR(40),
  [RecvPoring3] SMALLINT, [RecvPoringFlag3] NVARCHAR(1),
  CONSTRAINT [pk_setting] PRIMARY KEY ([id])
);

-- ---------------------------------------------------------------- customers
CREATE TABLE [m_kokyaku] (
  [id]             NUMERIC(10,0) NOT NULL,
  [name]           NVARCHAR NULL,
  [name_kana]      NVARCHAR NULL,
  [s_date]         NVARCHAR NULL,   -- 'yyyyMMdd' text from a masked box, not a date
  [sex]            NVARCHAR NULL,   -- '1' / '2'
  [corp_name]      NVARCHAR NULL,
  [corp_name_kana] NVARCHAR NULL,
  [busyo]          NVARCHAR NULL,
  [yakusyoku]      NVARCHAR NULL,
  [renrakusaki]    NVARCHAR NULL,
  [renraku_houhou] NVARCHAR NULL,
  [biko]           NVARCHAR NULL,
  [yubin_no]       NVARCHAR NULL,
  [jyusho1]        NVARCHAR NULL,
  [jyusho2]        NVARCHAR NULL,
  [tel1]           NVARCHAR NULL,
  [tel2]           NVARCHAR NULL,
  [tel3]           NVARCHAR NULL,
  [fax]            NVARCHAR NULL,
  [mobile]         NVARCHAR NULL,
  [ip_tel]         NVARCHAR NULL,
  [email]          NVARCHAR COLLATE NOCASE NULL,
  [url]            NVARCHAR NULL,
  [pict_file]      NVARCHAR NULL,
  [tegakimemo1]    NVARCHAR NULL,
  [tegakimemo2]    NVARCHAR NULL,
  [tegakimemo3]    NVARCHAR NULL,
  [gazoutemp1]     NVARCHAR NULL,
  [gazoutemp2]     NVARCHAR NULL,
  [gazoutemp3]     NVARCHAR NULL,
  [pdf1]           NVARCHAR NULL,
  [pdf2]           NVARCHAR NULL,
  [pdf3]           NVARCHAR NULL,
  [rownum]         VARBINARY(8) NULL,  -- copy of the server's rowver (8-byte big-endian)
  [rowver]         BIGINT NULL,        -- SQL CE rowversion; set by the triggers below
  -- added FAX1.6-CL -> FAX1.7-CL (CTI_Client.DbUpgrade.cs:193)
  [email2]         NVARCHAR(255) COLLATE NOCASE NULL,
  CONSTRAINT [pk_m_kokyaku] PRIMARY KEY ([id])
);

-- Database-wide counter that stands in for SQL CE's rowversion (@@DBTS).
CREATE TABLE [ce_rowversion] (
  [id]    INTEGER NOT NULL PRIMARY KEY CHECK ([id] = 1),
  [value] INTEGER NOT NULL
);
INSERT INTO [ce_rowversion] ([id], [value]) VALUES (1, 0);

CREATE TRIGGER [trg_m_kokyaku_rowver_ins] AFTER INSERT ON [m_kokyaku]
BEGIN
  UPDATE [ce_rowversion] SET [value] = [value] + 1 WHERE [id] = 1;
  UPDATE [m_kokyaku] SET [rowver] = (SELECT [value] FROM [ce_rowversion] WHERE [id] = 1)
   WHERE rowid = NEW.rowid;
END;

CREATE TRIGGER [trg_m_kokyaku_rowver_upd] AFTER UPDATE ON [m_kokyaku]
WHEN NEW.[rowver] IS OLD.[rowver]
BEGIN
  UPDATE [ce_rowversion] SET [value] = [value] + 1 WHERE [id] = 1;
  UPDATE [m_kokyaku] SET [rowver] = (SELECT [value] FROM [ce_rowversion] WHERE [id] = 1)
   WHERE rowid = NEW.rowid;
END;

-- ---------------------------------------------------------------- customer contact history
CREATE TABLE [taiou_rireki] (
  [id]       NUMERIC(10,0) NOT NULL,
  [taiou_bi] NVARCHAR NOT NULL,      -- date/time text, e.g. 'yyyy/MM/dd HH:mm:ss'
  [kenmei]   NVARCHAR NULL,
  [naiyou]   NVARCHAR NULL,
  [status]   NVARCHAR NULL,
  [rownum]   VARBINARY(8) NULL,      -- copy of the server's rowver
  CONSTRAINT [pk_taiou_rireki] PRIMARY KEY ([id], [taiou_bi])   -- (inferred)
);

-- ---------------------------------------------------------------- incoming call history
CREATE TABLE [tyakushin_rireki] (
  [taiou_bi]       NVARCHAR NOT NULL,
  [tel_no]         NVARCHAR NULL,
  [jikyoku_tel_no] NVARCHAR NULL,
  [youto]          NVARCHAR NULL,
  -- added FAX1.7-CL -> FAX1.8-CL (CTI_Client.DbUpgrade.cs:325)
  [id]             NUMERIC(10,0) NULL,
  CONSTRAINT [pk_tyakushin_rireki] PRIMARY KEY ([taiou_bi])      -- (inferred)
);

-- ---------------------------------------------------------------- fax history
CREATE TABLE [fax_rireki] (
  [id]                NVARCHAR(10) NOT NULL,
  [fax_bi]            NVARCHAR NOT NULL,
  [kbn]               NVARCHAR(1) NULL,     -- '1' received, '2' sent
  [kenmei]            NVARCHAR NULL,
  [fax_id]            NVARCHAR NULL,
  [SX_FAX_No]         NVARCHAR NULL,
  [RX_FAX_No]         NVARCHAR NULL,
  [Pages]             NUMERIC NULL,
  [Size]              NUMERIC NULL,
  [DeviceName]        NVARCHAR NULL,
  [TransmissionStart] NVARCHAR NULL,
  [TransmissionEnd]   NVARCHAR NULL,
  CONSTRAINT [pk_fax_rireki] PRIMARY KEY ([id], [fax_bi])        -- (inferred)
);

-- ---------------------------------------------------------------- mail-to-fax history
CREATE TABLE [m2f_rireki] (
  [m2f_bi]            NVARCHAR NOT NULL,
  [id]                NVARCHAR(10) NOT NULL,
  [kbn]               NVARCHAR(1) NULL,
  [kenmei]            NVARCHAR NULL,
  [uid]               NVARCHAR NULL,
  [SX_MailAddr]       NVARCHAR NULL,
  [RX_MailAddr]       NVARCHAR NULL,
  [mail_box]          NVARCHAR NULL,
  [fax_bi]            NVARCHAR NULL,
  [fax_kbn]           NVARCHAR NULL,
  [fax_kenmei]        NVARCHAR NULL,
  [fax_id]            NVARCHAR NULL,
  [SX_FAX_No]         NVARCHAR NULL,
  [SX_FAX_Name]       NVARCHAR NULL,
  [RX_FAX_No]         NVARCHAR NULL,
  [RX_FAX_Name]       NVARCHAR NULL,
  [doc_name]          NVARCHAR NULL,
  [Pages]             NUMERIC NULL,
  [Size]              NUMERIC NULL,
  [priority]          NVARCHAR NULL,
  [Device_ID]         NUMERIC NULL,
  [TransmissionStart] NVARCHAR NULL,
  [TransmissionEnd]   NVARCHAR NULL,
  [status]            NVARCHAR NULL,
  [ext_status]        NVARCHAR NULL,
  [ext_status_code]   NVARCHAR NULL,
  CONSTRAINT [pk_m2f_rireki] PRIMARY KEY ([id], [m2f_bi])        -- (inferred)
);

-- ---------------------------------------------------------------- mail history, accounts 1..3
-- mail_rireki mirrors mail2_rireki/mail3_rireki, whose DDL is in CTI_Client.DbUpgrade.cs:199-223.
CREATE TABLE [mail_rireki] (
  [id]          NVARCHAR(10)  NOT NULL,
  [mail_bi]     NVARCHAR(100) NOT NULL,
  [kbn]         NVARCHAR(1)   NULL,
  [kenmei]      NVARCHAR(100) NULL,
  [uid]         NVARCHAR(100) NULL,
  [SX_MailAddr] NVARCHAR(60)  COLLATE NOCASE NULL,
  [RX_MailAddr] NVARCHAR(60)  COLLATE NOCASE NULL,
  [mail_box]    NVARCHAR(100) NULL,
  CONSTRAINT [pk_mail_rireki] PRIMARY KEY ([id], [mail_bi])
);

CREATE TABLE [mail2_rireki] (
  [id]          NVARCHAR(10)  NOT NULL,
  [mail_bi]     NVARCHAR(100) NOT NULL,
  [kbn]         NVARCHAR(1)   NULL,
  [kenmei]      NVARCHAR(100) NULL,
  [uid]         NVARCHAR(100) NULL,
  [SX_MailAddr] NVARCHAR(60)  COLLATE NOCASE NULL,
  [RX_MailAddr] NVARCHAR(60)  COLLATE NOCASE NULL,
  [mail_box]    NVARCHAR(100) NULL,
  CONSTRAINT [pk_mail2_rireki] PRIMARY KEY ([id], [mail_bi])
);

CREATE TABLE [mail3_rireki] (
  [id]          NVARCHAR(10)  NOT NULL,
  [mail_bi]     NVARCHAR(100) NOT NULL,
  [kbn]         NVARCHAR(1)   NULL,
  [kenmei]      NVARCHAR(100) NULL,
  [uid]         NVARCHAR(100) NULL,
  [SX_MailAddr] NVARCHAR(60)  COLLATE NOCASE NULL,
  [RX_MailAddr] NVARCHAR(60)  COLLATE NOCASE NULL,
  [mail_box]    NVARCHAR(100) NULL,
  CONSTRAINT [pk_mail3_rireki] PRIMARY KEY ([id], [mail_bi])
);

-- ---------------------------------------------------------------- masters copied from the server
CREATE TABLE [m_gaisen] (
  [id]          NUMERIC NOT NULL,
  [gaisen_tel]  NVARCHAR NULL,
  [daihyou_tel] NVARCHAR NULL,
  [youto]       NVARCHAR NULL,
  CONSTRAINT [pk_m_gaisen] PRIMARY KEY ([id])                    -- (inferred)
);

CREATE TABLE [m_client_access] (
  [id]       NUMERIC NOT NULL,
  [ip_addr]  NVARCHAR NULL,               -- '*' = any
  [mac_addr] NVARCHAR COLLATE NOCASE NULL, -- '*' = any
  [passwd]   NVARCHAR NULL,
  CONSTRAINT [pk_m_client_access] PRIMARY KEY ([id])             -- (inferred)
);

CREATE TABLE [m_status] (
  [id]     NUMERIC NOT NULL,
  [status] NVARCHAR NULL,
  CONSTRAINT [pk_m_status] PRIMARY KEY ([id])                    -- (inferred)
);

-- ---------------------------------------------------------------- message templates, one row BUNSHO_ID='01'
-- Ins_Date/Upd_Date are DateTime in the only SQL CE DDL for these tables
-- (CTI_Client.DbUpgrade.cs:134-135, 142-143). They are declared TEXT here on purpose: the code writes
-- culture-formatted text such as '2025/01/15', which Mono.Data.Sqlite cannot read back from a
-- DATETIME column.
CREATE TABLE [M_SOUSHIN_BUNSHO] (
  [BUNSHO_ID] NVARCHAR(2)    NOT NULL,
  [Kenmei]    NVARCHAR(4000) NULL,
  [Honbun]    NVARCHAR(4000) NULL,
  [Ins_Date]  TEXT           NULL,
  [Upd_Date]  TEXT           NULL,
  [Send_Mode] NVARCHAR(1)    NULL,      -- '0' text, '1' html
  CONSTRAINT [pk_M_SOUSHIN_BUNSHO] PRIMARY KEY ([BUNSHO_ID])
);

CREATE TABLE [M_SOUSHIN_BUNSHO_FAX] (
  [BUNSHO_ID] NVARCHAR(2)    NOT NULL,
  [Kenmei]    NVARCHAR(4000) NULL,
  [Honbun]    NVARCHAR(4000) NULL,
  [Ins_Date]  TEXT           NULL,
  [Upd_Date]  TEXT           NULL,
  [Send_Mode] NVARCHAR(1)    NULL,
  CONSTRAINT [pk_M_SOUSHIN_BUNSHO_FAX] PRIMARY KEY ([BUNSHO_ID])
);

CREATE TABLE [M_SOUSHIN_BUNSHO_TOAST] (
  [BUNSHO_ID] NVARCHAR(2)    NOT NULL,
  [Kenmei]    NVARCHAR(4000) NULL,
  [Honbun]    NVARCHAR(4000) NULL,
  [Ins_Date]  TEXT           NULL,
  [Upd_Date]  TEXT           NULL,
  [Send_Mode] NVARCHAR(1)    NULL,
  [byou]      NUMERIC        NULL,      -- seconds; the popup uses 30 when it is empty
  CONSTRAINT [pk_M_SOUSHIN_BUNSHO_TOAST] PRIMARY KEY ([BUNSHO_ID])
);

-- DDL from CTI_Client.DbUpgrade.cs:131-145 (created by the FAX1.5-CL -> FAX1.6-CL step).
CREATE TABLE [M_SOUSHIN_BUNSHO_LINE] (
  [BUNSHO_ID] NVARCHAR(2)    NOT NULL,
  [Kenmei]    NVARCHAR(4000) NULL,
  [Honbun]    NVARCHAR(4000) NULL,
  [Ins_Date]  TEXT           NULL,
  [Upd_Date]  TEXT           NULL,
  CONSTRAINT [pk_M_SOUSHIN_BUNSHO_LINE] PRIMARY KEY ([BUNSHO_ID])
);

CREATE TABLE [M_SOUSHIN_BUNSHO_FAX_LINE] (
  [BUNSHO_ID] NVARCHAR(2)    NOT NULL,
  [Kenmei]    NVARCHAR(4000) NULL,
  [Honbun]    NVARCHAR(4000) NULL,
  [Ins_Date]  TEXT           NULL,
  [Upd_Date]  TEXT           NULL,
  CONSTRAINT [pk_M_SOUSHIN_BUNSHO_FAX_LINE] PRIMARY KEY ([BUNSHO_ID])
);

-- ---------------------------------------------------------------- mail-to-fax sender, one row id='01'
CREATE TABLE [m2f_soushin_info] (
  [id]            NVARCHAR(2) NOT NULL,
  [name]          NVARCHAR NULL,
  [fax]           NVARCHAR NULL,
  [email]         NVARCHAR NULL,
  [corp_name]     NVARCHAR NULL,
  [busyo]         NVARCHAR NULL,
  [yakusyoku]     NVARCHAR NULL,
  [kinmusaki]     NVARCHAR NULL,
  [jyusyo]        NVARCHAR NULL,
  [tel_jitaku]    NVARCHAR NULL,
  [tel_kinmusaki] NVARCHAR NULL,
  CONSTRAINT [pk_m2f_soushin_info] PRIMARY KEY ([id])
);

-- ---------------------------------------------------------------- seed rows
-- Version row read by db_upgrade (CTI_Client.DbUpgrade.cs:47) and Wizrad_DB.cs:516.
INSERT INTO [M_DB_VER] ([ID], [VERSION]) VALUES ('01', 'FAX1.8-CL');
-- Every setting read does Rows[0] on "WHERE id = '01'" and every write is an UPDATE of that row.
-- All other columns stay NULL: Check_InnerDB_is_Cleared (CTI_Client.InnerDbAndPopup.cs:221-366) treats
-- a row whose listed columns are all NULL/'' as a freshly initialised database.
INSERT INTO [setting] ([id]) VALUES ('01');
-- m2f_FAX_Send.cs:319-331 only UPDATEs id '01'; without the row the sender data is never saved.
INSERT INTO [m2f_soushin_info] ([id]) VALUES ('01');
