/*
 * Turns call events from another program into customer lookups. The events arrive as
 * semicolon-separated text in WM_COPYDATA messages. WndProc filters out FAX events, empty events
 * and normal disconnects, then runs Ten_insert and Ten_pops for incoming phone calls. Ten_insert
 * runs For_csp on the split message and stores the call through ctid; Ten_pops reads the
 * p-prefixed fields afterwards, so the order of the two calls matters. PopMain_Load must succeed
 * in its table check before ctid connects and the helper objects ac and ctid are used by every
 * handler.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public partial class PopMain : Form
    {
        #region メンバ
        public InputPasswd fpwd;


        /// <summary>
        /// Only WM_COPYDATA is handled here. That case never reaches base.WndProc, while every
        /// other message is passed on unchanged.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            switch (msg.Msg)
            {
                case WM_COPYDATA:
                    {
                        StopWatch("start");

                        Logger.Debug("WM_COPYDATAを受け取った");
                        //受信したSt_CopyDataを取得
                        COPYDATASTRUCT st = (COPYDATASTRUCT)msg.GetLParam(typeof(COPYDATASTRUCT));
                        //受信したデータを文字型の配列に変換し、
                        //発信者、内線、外線をセット
                        //発信者;111111111;222222222のように送信されてくるので;で分割している
                        char[] csp = { ';' };
                        Logger.Debug("受け取った文字:" + st.lpData);
                        // Splitting "a;;b" gives three elements, so empty fields keep their
                        // positions. Any message other than "setting" is read at indexes 1 through
                        // 12 below, so it is expected to carry at least 13 fields.
                        string[] distXml = st.lpData.Split(csp);
                        Logger.Debug("csp分割後:" + string.Join(",", distXml));

                        // A first field of "setting" only opens the log folder in Explorer when
                        // that folder exists, and no call handling follows.
                        if (distXml[0] == "setting")
                        {
                            if (Directory.Exists(Logger.getLogFolder()))
                            {
                                Process.Start(Logger.getLogFolder());
                            }
                        }
                        else
                        {
                            #region 通話中断

                            bool bolTel = false;

                            // A normal disconnect with a customer id on screen ends the call
                            // through idEvent and returns. With an empty txt_id it falls through
                            // to the incoming-call checks below.
                            if (distXml[3] == "LINECALLSTATE_DISCONNECTED" && distXml[4] == "DC_NORMAL")
                            {
                                if (txt_id.Text.Length > 0)
                                {
                                    string id = txt_id.Text;
                                    idEvent(id, 1);
                                    return;
                                }
                            }

                            #endregion

                            #region  着信矯正処理

                            // The IndexOf test also covers the exact CM_CALLIDINFO_FAX tag, so any
                            // field 2 containing "FAX" is ignored.
                            if (distXml[2] == "CM_CALLIDINFO_FAX" || distXml[2].IndexOf("FAX") >= 0)
                            {
                                //FAXタグの時は着信処理しない
                                return;
                            }
                            else if (distXml[1] == "" && distXml[2] == "" && distXml[3] == "" && distXml[4] == "" && distXml[5] == "" && distXml[6] == "" && distXml[7] == "" && distXml[8] == "" && distXml[9] == "" && distXml[10] == "" && distXml[11] == "" && distXml[12] == "")
                            {
                                //すべて空白の場合（FAX受信後のイベントなど）は着信処理しない
                                return;
                            }
                            else
                            {
                                // Field 5 decides the remaining cases: empty, or any text without
                                // "FAX", is treated as a phone call.
                                if (distXml[5] == "")
                                {
                                    //FAXタグがなく、distXml[5]が空白なら、受信処理
                                    bolTel = true;
                                }
                                else
                                {
                                    if (distXml[5].IndexOf("FAX") >= 0)
                                    {
                                        //FAXタグあり
                                        //FAX受信後のイベントは処理しない
                                        return;
                                    }
                                    else
                                    {
                                        //FAXタグ以外のタグなら、受信処理（電話とする）
                                        bolTel = true;
                                    }
                                }
                            }

                            #endregion

                            // bolTel is only set in the two phone-call branches above, because
                            // every other path has already returned.
                            if (bolTel == true)
                            {
                                //着信処理
                                StopWatch("point1");
                                // The same history call is made at load with "--" instead of "-".
                                Ten_telhistory_insert(99, "-", "-");//Telチェックソフト起動を記録
                                Ten_akeomedetou_clear();//おめでとうソフトのプロセスチェック
                                // Ten_insert must run before Ten_pops, because it is the step that
                                // calls For_csp on the message.
                                Ten_insert(distXml); //着信情報をDatabaseに登録
                                StopWatch("point2");
                                Ten_pops(distXml);//社員リストを表示する
                                StopWatch("point3");
                            }
                        }




                        // Leaving through break means the message is not passed to base.WndProc.
                        break;
                    }
                default:
                    {
                        base.WndProc(ref msg);
                        break;
                    }
            }
        }

        /// <summary>
        /// Clears the phone and FAX grids only while the status label shows an incoming call. The
        /// mail grid is left as it is.
        /// </summary>
        private void DeleteIncomingdata()
        {
            if (tssl_tyakushin.Text != "")
            {
                tssl_tyakushin.Text = "";
                dgv_ichiran.DataSource = null;
                dgv_ichiran_fax.DataSource = null;
            }
        }



        #endregion

        /// <summary>
        /// Shared helper used for grid setup and for launching other windows.
        /// </summary>
        ACClass ac = new ACClass();
        /// <summary>
        /// Shared database object. Ten_pops sets its cti, docomo_p and mobile_tel fields before
        /// each lookup.
        /// </summary>
        CTI_DataBase ctid = new CTI_DataBase();

        #region 初期化

        public PopMain()
        {
            InitializeComponent();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        #endregion

        #region 切断処理

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }


        #endregion

        #region 起動時処理

        /// <summary>
        /// The order matters: grid headers are set first, and a failed table check closes the form
        /// before pop_connect or any history insert runs.
        /// </summary>
        private void PopMain_Load(object sender, EventArgs e)
        {
            StopWatch("start");

            SolririxMasterLib.Logger.LogLevel = SolririxMasterLib.LogLevel.Debug;
            Logger.Debug(CTI_Const.VERSION + " PopMain_Load");
            //顧客リストの項目タイトルの設定
            ac.CArray2Grid(dgv_ichiran, CTI_Const.GRID_POP_COUNT, CTI_Const.HEADER_GRID_POP);
            ac.CArray2Grid(dgv_ichiran_mail_1, CTI_Const.GRID_POP_MAIL_COUNT, CTI_Const.HEADER_GRID_POP_MAIL);
            ac.CArray2Grid(dgv_ichiran_fax, CTI_Const.GRID_POP_FAX_COUNT, CTI_Const.HEADER_GRID_POP_FAX);
            //クエリ抽出のパーミッションが外れていないか確認する
            if (!ctid.AllTableCheck())
            {
                this.Close();
                return;
            }
            Text = "着信履歴　" + Program.windowName;
            ctid.pop_connect();
            Ten_telhistory_insert(99, "--", "--");

            Ten_renrakuCheck();

            StopWatch("end");
        }

        #endregion

        #region タイマー処理
        /// <summary>
        /// Stopping the timer inside its own tick makes it fire once per start. Each time it ends
        /// the current id with the fixed text and code 3, then clears the incoming-call label.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            idEvent("時限", 3);
            timer1.Stop();
            tssl_tyakushin.Text = "";
            return;
        }

        #endregion

        #region Textマスクの処理

        //Textマスクの処理
        private string MTBget(MaskedTextBox mtb)
        {
            // Strips the mask's hyphens and underscore prompts, so "03-1234-5678" becomes
            // "0312345678" and an unfilled "__-____" becomes "".
            string ct = mtb.Text.Trim();
            ct = ct.Replace("-", "");
            ct = ct.Replace("_", "");
            ct = ct.Trim();
            return ct;
        }

        private void MTBset(MaskedTextBox mtb, string strin)
        {
            // Existing hyphens are removed first, so the length tested below counts digits and
            // other characters only.
            string sct = strin.ToString().Trim();
            sct = sct.Replace("-", "");
            // Worked example: "09012345678" has 11 characters and becomes "090-1234-5678".
            // "0312345678" has 10 and becomes "03-1234-5678".
            if (sct.Length == 11)
            {
                sct = sct.Substring(0, 3) + "-" + sct.Substring(3, 4) + "-" + sct.Substring(7, 4);
            }
            else if (sct.Length == 10)
            {
                sct = sct.Substring(0, 2) + "-" + sct.Substring(2, 4) + "-" + sct.Substring(6, 4);
            }
            else if (sct.Length == 7)
            {
                sct = sct.Substring(0, 3) + "-" + sct.Substring(3, 4);
            }
            else if (sct.Length == 6)
            {
                sct = sct.Substring(0, 2) + "-" + sct.Substring(2, 4);
            }
            else if (sct.Length == 8)
            {
                sct = sct.Substring(0, 4) + "-" + sct.Substring(4, 4);
            }
            else if (sct.Length == 4 && mtb.Name == "txt_s_date")
            {
                sct = sct.Substring(0, 2) + "-" + sct.Substring(2, 2);
            }
            else
            {
                // Any length not matched above clears the box rather than showing an unformatted
                // value.
                sct = "";
            }
            mtb.Text = sct.ToString();
        }

        #endregion

        #region URL取得
        private void txt_name_kana_TextChanged(object sender, EventArgs e)
        {
            // Each edit overwrites the name box with the kana text, discarding anything typed
            // there directly.
            txt_name.Text = txt_name_kana.Text;
        }

        private void txt_corp_kana_TextChanged(object sender, EventArgs e)
        {
            txt_corp_name.Text = txt_corp_kana.Text;
        }

        #endregion

        #region Email関係のClickイベント
        private void btn_mailsoft_1_Click(object sender, EventArgs e)
        {
            launchMailsoft("email_1");
        }

        private void btn_mailsoft_2_Click(object sender, EventArgs e)
        {
            launchMailsoft("email_2");
        }

        #endregion

        #region ブラウザランチャ

        private void btn_homepage_Click(object sender, EventArgs e)
        {
            // An empty URL does nothing. Otherwise the URL is copied to the clipboard and handed
            // to explorer.exe in double quotes, so spaces stay in one argument.
            if (txt_url.Text.Length == 0) { return; }
            Clipboard.SetDataObject(txt_url.Text.ToString());
            System.Diagnostics.Process.Start("explorer.exe", @"""" + txt_url.Text.ToString() + @"""");
        }

        private void btn_google_map_Click(object sender, EventArgs e)
        {
            // The two address lines are joined without a separator and escaped with
            // Uri.EscapeDataString before being appended to the Maps search URL. An empty address
            // still opens the bare search page.
            string fileName = txt_jyusho1.Text + txt_jyusho2.Text;
            Clipboard.SetDataObject(txt_jyusho1.Text + txt_jyusho2.Text);
            System.Diagnostics.Process.Start("explorer.exe", "https://www.google.co.jp/maps/search/" + Uri.EscapeDataString(fileName.ToString()));
        }

        #endregion

        #region 登録・修正システム

        //顧客IDを入力するダイアログを起動する
        private void btn_input_Click(object sender, EventArgs e)
        {
            string id = "";
            // Without a Tag on the customer grid the dialog opens with an empty id.
            if (this.dgv_ichiran.Tag != null) { id = this.dgv_ichiran.Tag.ToString(); }
            ac.launchInput("open", id, "");
        }

        #endregion

        #region 着歴問合せ

        /// <summary>
        /// 着歴問合せボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_nokori_Click(object sender, EventArgs e)
        {
            ac.launchNokori(1);
            // This 100 ms sleep runs on the UI thread, so the form does not respond during it.
            Thread.Sleep(100);
        }

        #endregion

        #region 登録処理

        private void Ten_insert(string[] distXml)
        {
            // For_csp runs first because the fields read below come after it.
            For_csp(distXml);

            this.WindowState = FormWindowState.Maximized;
            string[] clist = CTI_Const.GRID_POP_COUNT.Split(',');
            string[] blist = CTI_Const.GRID_POP_MAIL_COUNT.Split(',');
            string[] flist = CTI_Const.GRID_POP_FAX_COUNT.Split(',');
            int m_reken;
            // Worked example: an outside line (外線) with "09012345678" (11 digits) gives m_reken 1,
            // while a 10-digit landline number gives 0. This value is passed only to pop_showA.
            if (Program.CTI_lbl == "外線" && pTelnumber.Length == 11)
            {
                m_reken = 1;
            }
            else
            {
                m_reken = 0;
            }
            // The array size must match the 14 parameters filled below. Commas in the PC name are
            // swapped for "|" before storing.
            SqlParameter[] pr = new SqlParameter[14];
            pr[0] = new SqlParameter("@p_tel", pTelnumber);
            pr[1] = new SqlParameter("@p_pc Name", PCName.Text.Replace(",", "|"));
            pr[2] = new SqlParameter("@p_cti", Program.CTI_lbl);
            pr[3] = new SqlParameter("@p_meisai", "1");
            pr[4] = new SqlParameter("@p_wcf", "0");
            pr[5] = new SqlParameter("@p_pc ip", lbl_AddressList.Text);
            pr[6] = new SqlParameter("@p_insert user", Program.PC_user);
            pr[7] = new SqlParameter("@p_insert pc", System.Environment.MachineName.ToString());
            pr[8] = new SqlParameter("@p_insert win", "win");
            pr[9] = new SqlParameter("@p_insert ip", lbl_AddressList.Text);
            pr[10] = new SqlParameter("@p_input_user", System.Environment.UserName);
            pr[11] = new SqlParameter("@p_input_pass", "");
            pr[12] = new SqlParameter("@p_input_pc", System.Environment.MachineName);
            pr[13] = new SqlParameter("@p_input_time", ac.GetNowDateTime());
            ctid.pop_InsertTableTreatment(pr);
            // Each grid is filled with the stripped form of its own field: phone, first email and
            // FAX.
            ctid.pop_showA(dgv_ichiran, clist, ac.CStrip(pTelnumber), m_reken);
            ctid.pop_showA_mail_1(dgv_ichiran_mail_1, blist, ac.CStrip(pEmail_1));
            ctid.pop_showA_fax(dgv_ichiran_fax, flist, ac.CStrip(pFax));

            // The relative path resolves against the current working directory, and the file is
            // removed only after the grids are filled.
            if (File.Exists("Caller.txt"))
            {
                File.Delete("Caller.txt");  //削除
            }
        }

        #endregion

        #region 顧客リストの表示

        //社員リストを表示する
        private void Ten_pops(string[] csv)
        {
            ctid.cti = Program.CTI_lbl;
            ctid.docomo_p = pDocomo_p;
            ctid.mobile_tel = pMobile;
            // The three lookups use message fields 1, 7 and 3. They run after the ctid fields
            // above are set, since those fields are assigned before Ichiran is called.
            ac.CList2Grid(dgv_ichiran, ctid.Ichiran(csv[1]));
            ac.CList2Grid(dgv_ichiran_mail_1, ctid.Ichiran_mail_1(csv[7]));
            ac.CList2Grid(dgv_ichiran_fax, ctid.Ichiran_fax(csv[3]));

            //自動ポップアップ
            launchInput("auto_id", dgv_ichiran.Tag.ToString(), "");

            // 着信してからフォームが表示されるまでに3秒くらいかかってしまうため、
            // 取り敢えず、ここでAeroOnで表示させておく
            launchAeroOn(pTelnumber);
            //telephoneboxはここで表示する
            if (Program.CTI_lbl == "外線" && Program.TELBOX == "あり" && pTelnumber.Length == 10)
            {
                Ten_telephonebox(pTelnumber, ctid.Ichiran(pTelnumber), "1");
            }
            else if (Program.CTI_lbl == "外線" && Program.TELBOX == "あり" && pTelnumber.Length == 11)
            {
                // Worked example: "09012345678" starts with "090" and uses mode "2". An 11-digit
                // number with another prefix, and any 10-digit number such as "0312345678", uses
                // mode "1".
                if (pTelnumber.Substring(0, 3) == "070" || pTelnumber.Substring(0, 3) == "080" || pTelnumber.Substring(0, 3) == "090" || pTelnumber.Substring(0, 3) == "060")
                {
                    Ten_telephonebox(pTelnumber, ctid.Ichiran(pTelnumber), "2");
                }
                else
                {
                    Ten_telephonebox(pTelnumber, ctid.Ichiran(pTelnumber), "1");
                }
            }
        }

        #endregion


    }
}
