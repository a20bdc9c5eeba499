namespace Hikari_FAX_Denwa_CTI_Client.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Caller_ID {
            get {
                return ((string)(this["Caller_ID"]));
            }
            set {
                this["Caller_ID"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Caller_Url {
            get {
                return ((string)(this["Caller_Url"]));
            }
            set {
                this["Caller_Url"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=|DataDirectory|\\hd_fax_cti.sdf")]
        public string hd_ctiConnectionString {
            get {
                return ((string)(this["hd_ctiConnectionString"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string App_Data {
            get {
                return ((string)(this["App_Data"]));
            }
            set {
                this["App_Data"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string disp_timer {
            get {
                return ((string)(this["disp_timer"]));
            }
            set {
                this["disp_timer"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string top_most {
            get {
                return ((string)(this["top_most"]));
            }
            set {
                this["top_most"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string tou_mess {
            get {
                return ((string)(this["tou_mess"]));
            }
            set {
                this["tou_mess"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string mitou_mess1 {
            get {
                return ((string)(this["mitou_mess1"]));
            }
            set {
                this["mitou_mess1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string mitou_mess2 {
            get {
                return ((string)(this["mitou_mess2"]));
            }
            set {
                this["mitou_mess2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string wav_file {
            get {
                return ((string)(this["wav_file"]));
            }
            set {
                this["wav_file"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string tou_saisei_kaisu {
            get {
                return ((string)(this["tou_saisei_kaisu"]));
            }
            set {
                this["tou_saisei_kaisu"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string mitou_saisei_kaisu {
            get {
                return ((string)(this["mitou_saisei_kaisu"]));
            }
            set {
                this["mitou_saisei_kaisu"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string tyakushin_dousa {
            get {
                return ((string)(this["tyakushin_dousa"]));
            }
            set {
                this["tyakushin_dousa"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string USER_NM {
            get {
                return ((string)(this["USER_NM"]));
            }
            set {
                this["USER_NM"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Mail {
            get {
                return ((string)(this["Mail"]));
            }
            set {
                this["Mail"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AccountKbn {
            get {
                return ((string)(this["AccountKbn"]));
            }
            set {
                this["AccountKbn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RecvSvr_Addr {
            get {
                return ((string)(this["RecvSvr_Addr"]));
            }
            set {
                this["RecvSvr_Addr"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RecvSvr_Port {
            get {
                return ((string)(this["RecvSvr_Port"]));
            }
            set {
                this["RecvSvr_Port"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SendSvr_Addr {
            get {
                return ((string)(this["SendSvr_Addr"]));
            }
            set {
                this["SendSvr_Addr"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SendSvr_Port {
            get {
                return ((string)(this["SendSvr_Port"]));
            }
            set {
                this["SendSvr_Port"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RecvSvr_SSL {
            get {
                return ((string)(this["RecvSvr_SSL"]));
            }
            set {
                this["RecvSvr_SSL"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SendSvr_SSL {
            get {
                return ((string)(this["SendSvr_SSL"]));
            }
            set {
                this["SendSvr_SSL"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTP_Auth_Houshiki {
            get {
                return ((string)(this["SMTP_Auth_Houshiki"]));
            }
            set {
                this["SMTP_Auth_Houshiki"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AccountNM {
            get {
                return ((string)(this["AccountNM"]));
            }
            set {
                this["AccountNM"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MPasswd {
            get {
                return ((string)(this["MPasswd"]));
            }
            set {
                this["MPasswd"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTP_Auth {
            get {
                return ((string)(this["SMTP_Auth"]));
            }
            set {
                this["SMTP_Auth"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Tsuuchi1 {
            get {
                return ((string)(this["Tsuuchi1"]));
            }
            set {
                this["Tsuuchi1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Tsuuchi2 {
            get {
                return ((string)(this["Tsuuchi2"]));
            }
            set {
                this["Tsuuchi2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Tsuuchi3 {
            get {
                return ((string)(this["Tsuuchi3"]));
            }
            set {
                this["Tsuuchi3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Tsuuchi_Maddr_1 {
            get {
                return ((string)(this["Tsuuchi_Maddr_1"]));
            }
            set {
                this["Tsuuchi_Maddr_1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Tsuuchi_Maddr_2 {
            get {
                return ((string)(this["Tsuuchi_Maddr_2"]));
            }
            set {
                this["Tsuuchi_Maddr_2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Tsuuchi_Maddr_3 {
            get {
                return ((string)(this["Tsuuchi_Maddr_3"]));
            }
            set {
                this["Tsuuchi_Maddr_3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MojiCode1 {
            get {
                return ((string)(this["MojiCode1"]));
            }
            set {
                this["MojiCode1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MojiCode2 {
            get {
                return ((string)(this["MojiCode2"]));
            }
            set {
                this["MojiCode2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MojiCode3 {
            get {
                return ((string)(this["MojiCode3"]));
            }
            set {
                this["MojiCode3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Mail_Title {
            get {
                return ((string)(this["Mail_Title"]));
            }
            set {
                this["Mail_Title"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Oshirase {
            get {
                return ((string)(this["Oshirase"]));
            }
            set {
                this["Oshirase"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Receiver_ID {
            get {
                return ((string)(this["Receiver_ID"]));
            }
            set {
                this["Receiver_ID"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Receiver_Url {
            get {
                return ((string)(this["Receiver_Url"]));
            }
            set {
                this["Receiver_Url"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string IMAP4_AccountNM {
            get {
                return ((string)(this["IMAP4_AccountNM"]));
            }
            set {
                this["IMAP4_AccountNM"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Recv_Poring {
            get {
                return ((string)(this["Recv_Poring"]));
            }
            set {
                this["Recv_Poring"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Recv_Poring_Flag {
            get {
                return ((string)(this["Recv_Poring_Flag"]));
            }
            set {
                this["Recv_Poring_Flag"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_web_1 {
            get {
                return ((string)(this["chk_web_1"]));
            }
            set {
                this["chk_web_1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_web_2 {
            get {
                return ((string)(this["chk_web_2"]));
            }
            set {
                this["chk_web_2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_web_3 {
            get {
                return ((string)(this["chk_web_3"]));
            }
            set {
                this["chk_web_3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_web_4 {
            get {
                return ((string)(this["chk_web_4"]));
            }
            set {
                this["chk_web_4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_web_5 {
            get {
                return ((string)(this["chk_web_5"]));
            }
            set {
                this["chk_web_5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string site_1 {
            get {
                return ((string)(this["site_1"]));
            }
            set {
                this["site_1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string site_2 {
            get {
                return ((string)(this["site_2"]));
            }
            set {
                this["site_2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string site_3 {
            get {
                return ((string)(this["site_3"]));
            }
            set {
                this["site_3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string site_4 {
            get {
                return ((string)(this["site_4"]));
            }
            set {
                this["site_4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string site_5 {
            get {
                return ((string)(this["site_5"]));
            }
            set {
                this["site_5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string url_str_1 {
            get {
                return ((string)(this["url_str_1"]));
            }
            set {
                this["url_str_1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string url_str_2 {
            get {
                return ((string)(this["url_str_2"]));
            }
            set {
                this["url_str_2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string url_str_3 {
            get {
                return ((string)(this["url_str_3"]));
            }
            set {
                this["url_str_3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string url_str_4 {
            get {
                return ((string)(this["url_str_4"]));
            }
            set {
                this["url_str_4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string url_str_5 {
            get {
                return ((string)(this["url_str_5"]));
            }
            set {
                this["url_str_5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string ip_addr {
            get {
                return ((string)(this["ip_addr"]));
            }
            set {
                this["ip_addr"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string gw_addr {
            get {
                return ((string)(this["gw_addr"]));
            }
            set {
                this["gw_addr"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string mac_addr {
            get {
                return ((string)(this["mac_addr"]));
            }
            set {
                this["mac_addr"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string listen_port {
            get {
                return ((string)(this["listen_port"]));
            }
            set {
                this["listen_port"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string pc_name {
            get {
                return ((string)(this["pc_name"]));
            }
            set {
                this["pc_name"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string popup_disp {
            get {
                return ((string)(this["popup_disp"]));
            }
            set {
                this["popup_disp"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string disp_posi_normal {
            get {
                return ((string)(this["disp_posi_normal"]));
            }
            set {
                this["disp_posi_normal"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string disp_poji_mini {
            get {
                return ((string)(this["disp_poji_mini"]));
            }
            set {
                this["disp_poji_mini"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_prog1 {
            get {
                return ((string)(this["chk_prog1"]));
            }
            set {
                this["chk_prog1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_prog2 {
            get {
                return ((string)(this["chk_prog2"]));
            }
            set {
                this["chk_prog2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_prog3 {
            get {
                return ((string)(this["chk_prog3"]));
            }
            set {
                this["chk_prog3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_prog4 {
            get {
                return ((string)(this["chk_prog4"]));
            }
            set {
                this["chk_prog4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_prog5 {
            get {
                return ((string)(this["chk_prog5"]));
            }
            set {
                this["chk_prog5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cmb_prog_jikyoku1 {
            get {
                return ((string)(this["cmb_prog_jikyoku1"]));
            }
            set {
                this["cmb_prog_jikyoku1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cmb_prog_jikyoku2 {
            get {
                return ((string)(this["cmb_prog_jikyoku2"]));
            }
            set {
                this["cmb_prog_jikyoku2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cmb_prog_jikyoku3 {
            get {
                return ((string)(this["cmb_prog_jikyoku3"]));
            }
            set {
                this["cmb_prog_jikyoku3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cmb_prog_jikyoku4 {
            get {
                return ((string)(this["cmb_prog_jikyoku4"]));
            }
            set {
                this["cmb_prog_jikyoku4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cmb_prog_jikyoku5 {
            get {
                return ((string)(this["cmb_prog_jikyoku5"]));
            }
            set {
                this["cmb_prog_jikyoku5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string txt_prog_path1 {
            get {
                return ((string)(this["txt_prog_path1"]));
            }
            set {
                this["txt_prog_path1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string txt_prog_path2 {
            get {
                return ((string)(this["txt_prog_path2"]));
            }
            set {
                this["txt_prog_path2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string txt_prog_path3 {
            get {
                return ((string)(this["txt_prog_path3"]));
            }
            set {
                this["txt_prog_path3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string txt_prog_path4 {
            get {
                return ((string)(this["txt_prog_path4"]));
            }
            set {
                this["txt_prog_path4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string txt_prog_path5 {
            get {
                return ((string)(this["txt_prog_path5"]));
            }
            set {
                this["txt_prog_path5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_brow1 {
            get {
                return ((string)(this["chk_brow1"]));
            }
            set {
                this["chk_brow1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_brow2 {
            get {
                return ((string)(this["chk_brow2"]));
            }
            set {
                this["chk_brow2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_brow3 {
            get {
                return ((string)(this["chk_brow3"]));
            }
            set {
                this["chk_brow3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_brow4 {
            get {
                return ((string)(this["chk_brow4"]));
            }
            set {
                this["chk_brow4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_brow5 {
            get {
                return ((string)(this["chk_brow5"]));
            }
            set {
                this["chk_brow5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cmb_brow_jikyoku1 {
            get {
                return ((string)(this["cmb_brow_jikyoku1"]));
            }
            set {
                this["cmb_brow_jikyoku1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cmb_brow_jikyoku2 {
            get {
                return ((string)(this["cmb_brow_jikyoku2"]));
            }
            set {
                this["cmb_brow_jikyoku2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cmb_brow_jikyoku3 {
            get {
                return ((string)(this["cmb_brow_jikyoku3"]));
            }
            set {
                this["cmb_brow_jikyoku3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cmb_brow_jikyoku4 {
            get {
                return ((string)(this["cmb_brow_jikyoku4"]));
            }
            set {
                this["cmb_brow_jikyoku4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cmb_brow_jikyoku5 {
            get {
                return ((string)(this["cmb_brow_jikyoku5"]));
            }
            set {
                this["cmb_brow_jikyoku5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string txt_brow_url1 {
            get {
                return ((string)(this["txt_brow_url1"]));
            }
            set {
                this["txt_brow_url1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string txt_brow_url2 {
            get {
                return ((string)(this["txt_brow_url2"]));
            }
            set {
                this["txt_brow_url2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string txt_brow_url3 {
            get {
                return ((string)(this["txt_brow_url3"]));
            }
            set {
                this["txt_brow_url3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string txt_brow_url4 {
            get {
                return ((string)(this["txt_brow_url4"]));
            }
            set {
                this["txt_brow_url4"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string txt_brow_url5 {
            get {
                return ((string)(this["txt_brow_url5"]));
            }
            set {
                this["txt_brow_url5"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string popupMini_back_argb {
            get {
                return ((string)(this["popupMini_back_argb"]));
            }
            set {
                this["popupMini_back_argb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string popupMini_box_argb {
            get {
                return ((string)(this["popupMini_box_argb"]));
            }
            set {
                this["popupMini_box_argb"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cmb_douki_kokyaku {
            get {
                return ((string)(this["cmb_douki_kokyaku"]));
            }
            set {
                this["cmb_douki_kokyaku"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string tyakushin_nichiji {
            get {
                return ((string)(this["tyakushin_nichiji"]));
            }
            set {
                this["tyakushin_nichiji"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("75")]
        public int sql_query_timeout {
            get {
                return ((int)(this["sql_query_timeout"]));
            }
            set {
                this["sql_query_timeout"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_auto_douki {
            get {
                return ((string)(this["chk_auto_douki"]));
            }
            set {
                this["chk_auto_douki"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cmb_douki_tyakushin {
            get {
                return ((string)(this["cmb_douki_tyakushin"]));
            }
            set {
                this["cmb_douki_tyakushin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cmb_douki_settei {
            get {
                return ((string)(this["cmb_douki_settei"]));
            }
            set {
                this["cmb_douki_settei"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_popup {
            get {
                return ((string)(this["chk_popup"]));
            }
            set {
                this["chk_popup"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_tyakushin {
            get {
                return ((string)(this["chk_tyakushin"]));
            }
            set {
                this["chk_tyakushin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_telno_kensaku {
            get {
                return ((string)(this["chk_telno_kensaku"]));
            }
            set {
                this["chk_telno_kensaku"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_mail_account {
            get {
                return ((string)(this["chk_mail_account"]));
            }
            set {
                this["chk_mail_account"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_tyakushin_mail {
            get {
                return ((string)(this["chk_tyakushin_mail"]));
            }
            set {
                this["chk_tyakushin_mail"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_mail_tsuuchi_houhou {
            get {
                return ((string)(this["chk_mail_tsuuchi_houhou"]));
            }
            set {
                this["chk_mail_tsuuchi_houhou"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int trb_toumeido {
            get {
                return ((int)(this["trb_toumeido"]));
            }
            set {
                this["trb_toumeido"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cmb_douki_fax {
            get {
                return ((string)(this["cmb_douki_fax"]));
            }
            set {
                this["cmb_douki_fax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_no_disp_on_fax {
            get {
                return ((string)(this["chk_no_disp_on_fax"]));
            }
            set {
                this["chk_no_disp_on_fax"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Oshirase_FAX {
            get {
                return ((string)(this["Oshirase_FAX"]));
            }
            set {
                this["Oshirase_FAX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_fax_tenpu {
            get {
                return ((string)(this["chk_fax_tenpu"]));
            }
            set {
                this["chk_fax_tenpu"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Mail_Title_FAX {
            get {
                return ((string)(this["Mail_Title_FAX"]));
            }
            set {
                this["Mail_Title_FAX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Toast_Title {
            get {
                return ((string)(this["Toast_Title"]));
            }
            set {
                this["Toast_Title"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Toast_tuuchi {
            get {
                return ((string)(this["Toast_tuuchi"]));
            }
            set {
                this["Toast_tuuchi"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Syurui1 {
            get {
                return ((string)(this["Syurui1"]));
            }
            set {
                this["Syurui1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Syurui2 {
            get {
                return ((string)(this["Syurui2"]));
            }
            set {
                this["Syurui2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Syurui3 {
            get {
                return ((string)(this["Syurui3"]));
            }
            set {
                this["Syurui3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cmb_douki_m2f {
            get {
                return ((string)(this["cmb_douki_m2f"]));
            }
            set {
                this["cmb_douki_m2f"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_access_seigen {
            get {
                return ((string)(this["chk_access_seigen"]));
            }
            set {
                this["chk_access_seigen"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string m2f_Cmb_MojiCode {
            get {
                return ((string)(this["m2f_Cmb_MojiCode"]));
            }
            set {
                this["m2f_Cmb_MojiCode"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string m2f_Mail {
            get {
                return ((string)(this["m2f_Mail"]));
            }
            set {
                this["m2f_Mail"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Line_Tsuuchi1 {
            get {
                return ((string)(this["Line_Tsuuchi1"]));
            }
            set {
                this["Line_Tsuuchi1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Line_Tsuuchi2 {
            get {
                return ((string)(this["Line_Tsuuchi2"]));
            }
            set {
                this["Line_Tsuuchi2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Line_Tsuuchi3 {
            get {
                return ((string)(this["Line_Tsuuchi3"]));
            }
            set {
                this["Line_Tsuuchi3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Line_AccessToken1 {
            get {
                return ((string)(this["Line_AccessToken1"]));
            }
            set {
                this["Line_AccessToken1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Line_AccessToken2 {
            get {
                return ((string)(this["Line_AccessToken2"]));
            }
            set {
                this["Line_AccessToken2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Line_AccessToken3 {
            get {
                return ((string)(this["Line_AccessToken3"]));
            }
            set {
                this["Line_AccessToken3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Line_Syurui1 {
            get {
                return ((string)(this["Line_Syurui1"]));
            }
            set {
                this["Line_Syurui1"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Line_Syurui2 {
            get {
                return ((string)(this["Line_Syurui2"]));
            }
            set {
                this["Line_Syurui2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Line_Syurui3 {
            get {
                return ((string)(this["Line_Syurui3"]));
            }
            set {
                this["Line_Syurui3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Line_Title {
            get {
                return ((string)(this["Line_Title"]));
            }
            set {
                this["Line_Title"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Line_Title_FAX {
            get {
                return ((string)(this["Line_Title_FAX"]));
            }
            set {
                this["Line_Title_FAX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Line_Oshirase {
            get {
                return ((string)(this["Line_Oshirase"]));
            }
            set {
                this["Line_Oshirase"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Line_Oshirase_FAX {
            get {
                return ((string)(this["Line_Oshirase_FAX"]));
            }
            set {
                this["Line_Oshirase_FAX"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Line_chk_tsuuchi_houhou {
            get {
                return ((string)(this["Line_chk_tsuuchi_houhou"]));
            }
            set {
                this["Line_chk_tsuuchi_houhou"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string chk_tyakushin_line {
            get {
                return ((string)(this["chk_tyakushin_line"]));
            }
            set {
                this["chk_tyakushin_line"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string USER_NM2 {
            get {
                return ((string)(this["USER_NM2"]));
            }
            set {
                this["USER_NM2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Mail2 {
            get {
                return ((string)(this["Mail2"]));
            }
            set {
                this["Mail2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AccountKbn2 {
            get {
                return ((string)(this["AccountKbn2"]));
            }
            set {
                this["AccountKbn2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RecvSvr_Addr2 {
            get {
                return ((string)(this["RecvSvr_Addr2"]));
            }
            set {
                this["RecvSvr_Addr2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RecvSvr_Port2 {
            get {
                return ((string)(this["RecvSvr_Port2"]));
            }
            set {
                this["RecvSvr_Port2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SendSvr_Addr2 {
            get {
                return ((string)(this["SendSvr_Addr2"]));
            }
            set {
                this["SendSvr_Addr2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SendSvr_Port2 {
            get {
                return ((string)(this["SendSvr_Port2"]));
            }
            set {
                this["SendSvr_Port2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RecvSvr_SSL2 {
            get {
                return ((string)(this["RecvSvr_SSL2"]));
            }
            set {
                this["RecvSvr_SSL2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SendSvr_SSL2 {
            get {
                return ((string)(this["SendSvr_SSL2"]));
            }
            set {
                this["SendSvr_SSL2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTP_Auth_Houshiki2 {
            get {
                return ((string)(this["SMTP_Auth_Houshiki2"]));
            }
            set {
                this["SMTP_Auth_Houshiki2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AccountNM2 {
            get {
                return ((string)(this["AccountNM2"]));
            }
            set {
                this["AccountNM2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MPasswd2 {
            get {
                return ((string)(this["MPasswd2"]));
            }
            set {
                this["MPasswd2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTP_Auth2 {
            get {
                return ((string)(this["SMTP_Auth2"]));
            }
            set {
                this["SMTP_Auth2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string IMAP4_AccountNM2 {
            get {
                return ((string)(this["IMAP4_AccountNM2"]));
            }
            set {
                this["IMAP4_AccountNM2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Recv_Poring2 {
            get {
                return ((string)(this["Recv_Poring2"]));
            }
            set {
                this["Recv_Poring2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Recv_Poring_Flag2 {
            get {
                return ((string)(this["Recv_Poring_Flag2"]));
            }
            set {
                this["Recv_Poring_Flag2"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string USER_NM3 {
            get {
                return ((string)(this["USER_NM3"]));
            }
            set {
                this["USER_NM3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Mail3 {
            get {
                return ((string)(this["Mail3"]));
            }
            set {
                this["Mail3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AccountKbn3 {
            get {
                return ((string)(this["AccountKbn3"]));
            }
            set {
                this["AccountKbn3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RecvSvr_Addr3 {
            get {
                return ((string)(this["RecvSvr_Addr3"]));
            }
            set {
                this["RecvSvr_Addr3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RecvSvr_Port3 {
            get {
                return ((string)(this["RecvSvr_Port3"]));
            }
            set {
                this["RecvSvr_Port3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SendSvr_Addr3 {
            get {
                return ((string)(this["SendSvr_Addr3"]));
            }
            set {
                this["SendSvr_Addr3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SendSvr_Port3 {
            get {
                return ((string)(this["SendSvr_Port3"]));
            }
            set {
                this["SendSvr_Port3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RecvSvr_SSL3 {
            get {
                return ((string)(this["RecvSvr_SSL3"]));
            }
            set {
                this["RecvSvr_SSL3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SendSvr_SSL3 {
            get {
                return ((string)(this["SendSvr_SSL3"]));
            }
            set {
                this["SendSvr_SSL3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTP_Auth_Houshiki3 {
            get {
                return ((string)(this["SMTP_Auth_Houshiki3"]));
            }
            set {
                this["SMTP_Auth_Houshiki3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AccountNM3 {
            get {
                return ((string)(this["AccountNM3"]));
            }
            set {
                this["AccountNM3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MPasswd3 {
            get {
                return ((string)(this["MPasswd3"]));
            }
            set {
                this["MPasswd3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SMTP_Auth3 {
            get {
                return ((string)(this["SMTP_Auth3"]));
            }
            set {
                this["SMTP_Auth3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string IMAP4_AccountNM3 {
            get {
                return ((string)(this["IMAP4_AccountNM3"]));
            }
            set {
                this["IMAP4_AccountNM3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Recv_Poring3 {
            get {
                return ((string)(this["Recv_Poring3"]));
            }
            set {
                this["Recv_Poring3"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Recv_Poring_Flag3 {
            get {
                return ((string)(this["Recv_Poring_Flag3"]));
            }
            set {
                this["Recv_Poring_Flag3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.SettingsDescription("前のバージョンから設定ファイルのアップグレードを行ったかを保持する。")]
        [global::System.Configuration.DefaultSettingValue("false")]
        public bool IsUpgrated {
            get {
                return ((bool)(this["IsUpgrated"]));
            }
            set {
                this["IsUpgrated"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TM {
            get {
                return ((string)(this["TM"]));
            }
            set {
                this["TM"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public string NK {
            get {
                return ((string)(this["NK"]));
            }
            set {
                this["NK"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string cti_svr_addr {
            get {
                return ((string)(this["cti_svr_addr"]));
            }
            set {
                this["cti_svr_addr"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string IDBR_cti_svr_addr {
            get {
                return ((string)(this["IDBR_cti_svr_addr"]));
            }
            set {
                this["IDBR_cti_svr_addr"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string IDBR_listen_port {
            get {
                return ((string)(this["IDBR_listen_port"]));
            }
            set {
                this["IDBR_listen_port"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string InnorDB_Restore {
            get {
                return ((string)(this["InnorDB_Restore"]));
            }
            set {
                this["InnorDB_Restore"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string InnorDB_Restore_FPash {
            get {
                return ((string)(this["InnorDB_Restore_FPash"]));
            }
            set {
                this["InnorDB_Restore_FPash"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string InnorDB_Syokika {
            get {
                return ((string)(this["InnorDB_Syokika"]));
            }
            set {
                this["InnorDB_Syokika"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string sequrity_check {
            get {
                return ((string)(this["sequrity_check"]));
            }
            set {
                this["sequrity_check"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string line {
            get {
                return ((string)(this["line"]));
            }
            set {
                this["line"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string txt_smart_connect_port {
            get {
                return ((string)(this["txt_smart_connect_port"]));
            }
            set {
                this["txt_smart_connect_port"] = value;
            }
        }
    }
}
