/*
 * Handles the work done when a call comes in for the PopMain form: it starts configured programs
 * and browser URLs, reads and writes customer and response-history data in a SQL Server CE
 * database, resets the screen, and closes the form on a countdown or at session end. open_program
 * and open_browser first look up the receiving line's display number in m_gaisen, then take up to
 * five enabled slots whose line setting equals it and fill in the %calltel% and %recvtel%
 * placeholders. select_taiou_rireki_from_DB loads the history grid dgv_ichiran, and
 * update_taiou_ichiran reads that grid's row 0 back to insert or update a history record. Each
 * database method opens its own connection from the App_Data setting. Errors are shown in a
 * message box and turned into a false or empty return instead of being thrown.
 */
namespace Hikari_FAX_Denwa_CTI_Popup_Client {
    using log4net;
    using Microsoft.VisualBasic.Devices;
    using Microsoft.Win32;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Speech.Synthesis;
    using System.Windows.Forms;

    public partial class PopMain : Form {

        /// <summary>
        /// Returns false if the number lookup or any launch throws. Programs already started
        /// earlier in the loop keep running. Returns true when every selected program starts, and
        /// also when no slot matches.
        /// </summary>
        private bool open_program() {
            string   f_syutu_tel = "";
using (var cnn = new System.Data.SqlServerCe.SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data))
{
  cnn.Open();
  try
  {
    // Maps the receiving line (Receiver_ID) to its representative number. Only the first returned
    // row is used.
    string sql = @"SELECT
daihyou_tel as 表示電話番号
FROM m_gaisen
WHERE gaisen_tel = " + sql_atai( Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Receiver_ID.Trim(),1) + @"
";

    var ds = new System.Data.DataSet(); 
    using (var da = new System.Data.SqlServerCe.SqlCeDataAdapter(sql, cnn))
    {
      da.Fill(ds);
    }
 
    if(ds.Tables[0].Rows.Count > 0)
    {
     f_syutu_tel = ds.Tables[0].Rows[0]["表示電話番号"].ToString();
    }
    else
    {
     // With no m_gaisen row, the trimmed Receiver_ID itself is used, so " 0312345678 " becomes
     // "0312345678" for slot matching and %recvtel%.
     f_syutu_tel = Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Receiver_ID.Trim();
    }

    cnn.Close();
  }
  catch(Exception exception)
  {
    cnn.Close();
    Logs_MessageBox.Show(exception.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      return false;
  }

}
            try {
    ArrayList f_list = new ArrayList();

        // A slot is used only when its chk flag is exactly "1" and its line setting equals the
        // resolved number as text, with no trimming or hyphen removal. So "03-1234-5678" does not
        // match "0312345678". Slots are added in order 1 to 5, and the same path can be added more
        // than once.
        if(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_prog1 == "1" && f_syutu_tel == Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_prog_jikyoku1)
        {
            f_list.Add(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_prog_path1);
        }

        if(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_prog2 == "1" && f_syutu_tel == Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_prog_jikyoku2)
        {
            f_list.Add(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_prog_path2);
        }

        if(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_prog3 == "1" && f_syutu_tel == Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_prog_jikyoku3)
        {
            f_list.Add(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_prog_path3);
        }

        if(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_prog4 == "1" && f_syutu_tel == Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_prog_jikyoku4)
        {
            f_list.Add(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_prog_path4);
        }

        if(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_prog5 == "1" && f_syutu_tel == Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_prog_jikyoku5)
        {
            f_list.Add(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_prog_path5);
        }

        foreach(string f_path in f_list)
        {
            string f_run_path = "";
            Int64 f_tel_no = 0;

            // The original Caller_ID string is inserted, not the parsed number, so leading zeros
            // survive. Any value that does not parse as Int64, such as an empty or withheld
            // number, is replaced by eleven zeros.
            if(Int64.TryParse(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Caller_ID,out f_tel_no))
            {
               f_run_path = f_path.Replace("%calltel%", Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Caller_ID);
            }
            else
            {
               f_run_path = f_path.Replace("%calltel%", "00000000000");
            }
            // string.Replace is ordinal and case-sensitive, so only the exact lowercase
            // placeholders are substituted.
            f_run_path = f_run_path.Replace("%recvtel%",f_syutu_tel);

            //Exeファイル名
            int f_sep = f_run_path.IndexOf(" ");
            // Walks the spaces from left to right until the text before one is an existing file.
            // Example: "C:\Program Files\App\app.exe 0312345678" fails at "C:\Program" and stops
            // after "app.exe". The rest, "0312345678", becomes the arguments. If no prefix exists,
            // f_sep ends at -1.
            while(f_sep >= 0 && !System.IO.File.Exists(f_run_path.Substring(0,f_sep)))
            {
             f_sep = f_run_path.IndexOf(" ", f_sep + 1);
            }
            // When no prefix was found on disk, only the last path segment is checked for a space
            // that separates the file from its arguments.
            string f_file_name = f_sep >= 0 ? "" : System.IO.Path.GetFileName(f_run_path);
            if(f_sep >= 0)
            {
             // The arguments start at the separating space, so they are trimmed before use.
             Process.Start(f_run_path.Substring(0,f_sep), f_run_path.Substring(f_sep).Trim());
            }
            else if(f_file_name.IndexOf(" ") < 0)
            {
             //パラメータなし
             Process.Start(f_run_path);
            }
            else
            {
             // Splits the file-name part at its first space. Example: "C:\bin\tool -x 1" gives
             // file "tool" and parameters "-x 1", and the launch becomes
             // Process.Start("C:\bin\tool", "-x 1").
             string f_file = f_file_name.Substring(0,f_file_name.IndexOf(" "));
             string f_param = f_file_name.Substring(f_file_name.IndexOf(" ")).Trim();

             Process.Start(System.IO.Path.GetDirectoryName(f_run_path) + @"\" + f_file, f_param);
            }
        }
        return true;
            }
            catch (Exception exception2)
            {
                    // The check is on the exception's message text, so the placeholder hint
                    // appears only when the message is exactly this Japanese file-not-found text.
                    // Any other message is shown as it is.
                    if(exception2.Message == "指定されたファイルが見つかりません。")
                    {
                        Logs_MessageBox.Show("着信時プログラム起動の設定内容に誤りがあります。\r\n設定を見直してください。\r\n\r\n[ヒント]　%calltel%、%recvtel% の指定誤り", "着信時プログラム起動エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        Logs_MessageBox.Show(exception2.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                return false;
            }
        }

        /// <summary>
        /// Same number lookup, slot rules and placeholder filling as open_program, but for the five
        /// browser URL slots. Each filled-in string goes to Process.Start whole, without being
        /// split into file and arguments, so the shell opens it with its associated handler.
        /// </summary>
        private bool open_browser() {
            string   f_syutu_tel = "";
using (var cnn = new System.Data.SqlServerCe.SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data))
{
  cnn.Open();
  try
  {
    string sql = @"SELECT
daihyou_tel as 表示電話番号
FROM m_gaisen
WHERE gaisen_tel = " + sql_atai( Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Receiver_ID.Trim(),1) + @"
";

    var ds = new System.Data.DataSet(); 
    using (var da = new System.Data.SqlServerCe.SqlCeDataAdapter(sql, cnn))
    {
      da.Fill(ds);
    }
 
    if(ds.Tables[0].Rows.Count > 0)
    {
     f_syutu_tel = ds.Tables[0].Rows[0]["表示電話番号"].ToString();
    }
    else
    {
     f_syutu_tel = Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Receiver_ID.Trim();
    }

    cnn.Close();
  }
  catch(Exception exception)
  {
    cnn.Close();
    Logs_MessageBox.Show(exception.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      return false;
  }

}
            try {
    ArrayList f_list = new ArrayList();

        // Matching works as for the program slots: the flag must be "1" and the line setting must
        // equal the resolved number exactly.
        if(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_brow1 == "1" && f_syutu_tel == Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_brow_jikyoku1)
        {
            f_list.Add(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_brow_url1);
        }

        if(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_brow2 == "1" && f_syutu_tel == Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_brow_jikyoku2)
        {
            f_list.Add(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_brow_url2);
        }

        if(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_brow3 == "1" && f_syutu_tel == Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_brow_jikyoku3)
        {
            f_list.Add(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_brow_url3);
        }

        if(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_brow4 == "1" && f_syutu_tel == Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_brow_jikyoku4)
        {
            f_list.Add(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_brow_url4);
        }

        if(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.chk_brow5 == "1" && f_syutu_tel == Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.cmb_brow_jikyoku5)
        {
            f_list.Add(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.txt_brow_url5);
        }

        foreach(string f_path in f_list)
        {
            string f_run_path = "";
            Int64 f_tel_no = 0;

            if(Int64.TryParse(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Caller_ID,out f_tel_no))
            {
               f_run_path = f_path.Replace("%calltel%", Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Caller_ID);
            }
            else
            {
               f_run_path = f_path.Replace("%calltel%", "00000000000");
            }

          f_run_path = f_run_path.Replace("%recvtel%",f_syutu_tel);

            Process.Start(f_run_path);
        }
        return true;
            }
            catch (Exception exception2)
            {
                    if(exception2.Message == "指定されたファイルが見つかりません。")
                    {
                        Logs_MessageBox.Show("着信時ブラウザ起動の設定内容に誤りがあります。\r\n設定を見直してください。\r\n\r\n[ヒント]　%calltel%、%recvtel% の指定誤り", "着信時ブラウザ起動エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        Logs_MessageBox.Show(exception2.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                return false;
            }
        }

        /// <summary>
        /// Suggests the next customer id by putting MAX(id)+1 into txt_id. Example: with ids 1 to 7
        /// the box gets "8". On an empty m_kokyaku, MAX gives NULL, the cell's ToString() is empty,
        /// and "1" is used. Nothing is reserved in the database.
        /// </summary>
        private bool select_id_max_from_DB() {
            bool ret = false;

using (var cnn = new System.Data.SqlServerCe.SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data))
{
 cnn.Open();

 try
 {
  string sql = string.Empty;

  sql = "SELECT max(id) + 1 FROM m_kokyaku";

  var ds = new System.Data.DataSet(); 
  using (var da = new System.Data.SqlServerCe.SqlCeDataAdapter(sql, cnn))
  {
       da.Fill(ds);
  }

  if(!string.IsNullOrEmpty(ds.Tables[0].Rows[0][0].ToString()))
  {
   txt_id.Text = ds.Tables[0].Rows[0][0].ToString();
  }
  else
  {
   txt_id.Text = "1";
  }
  ret = true;
 }
 catch (Exception exception)
    {
     Logs_MessageBox.Show(exception.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
     ret = false;
    }
   
 finally
    {
        cnn.Close();
    }
}
 return ret;
        }

        /// <summary>
        /// Returns true without writing anything when any of id, company name, company kana or tel1
        /// is empty, so an unfinished form does not count as a failure. Only grid row 0 is saved.
        /// As loaded by select_taiou_rireki_from_DB, row 0 is the entry with the latest taiou_bi.
        /// </summary>
        private bool update_taiou_ichiran() {
            try
            {
                // 入力必須項目が未入力の場合、まだ更新せず、戻る。
                if (!string.IsNullOrEmpty(txt_id.Text) &&
                    !string.IsNullOrEmpty(txt_corp_name.Text) &&
                    !string.IsNullOrEmpty(txt_corp_kana.Text) &&
                    !string.IsNullOrEmpty(txt_tel1.Text))
                {
                    // Every exit after this point resets the cursor, including the three failure
                    // returns and the catch.
                    Cursor.Current = Cursors.WaitCursor;

                    if (!string.IsNullOrEmpty(txt_id.Text)) {

                        // If the grid has no rows, or a cell value is null, the reads below throw.
                        // The catch then reports it and returns false.
                        string id = txt_id.Text;

                        //一覧の0行目
                        string f_tyaku_hiji = dgv_ichiran.Rows[0].Cells["着信日時"].Value.ToString();
                        string f_kenmei = dgv_ichiran.Rows[0].Cells["件名"].Value.ToString();
                        string naiyou = dgv_ichiran.Rows[0].Cells["内容"].Value.ToString();
                        string status = dgv_ichiran.Rows[0].Cells["ステータス"].Value.ToString();

                        DateTime date = DateTime.Now;

                        // The row is saved only when its date cell parses. Otherwise nothing is
                        // written and true is still returned. The original date string, not the
                        // parsed value, is passed to the helpers.
                        if (DateTime.TryParse(f_tyaku_hiji, out date))
                        {
                            // The code treats a negative count as an error and stops. Zero means
                            // no record exists for this id and date, so one is inserted. Any
                            // positive count means one exists, so it is updated.
                            int taiou_rireki_count = exist_check_taiou_rireki_for_DB(id, f_tyaku_hiji);
                            if (taiou_rireki_count < 0)
                            {
                                Cursor.Current = Cursors.Default;
                                return false;
                            }
                            else if (taiou_rireki_count == 0)
                            {
                                // 登録データが存在しなかったとき、登録
                                if (!insert_taiou_rireki_db(id, f_tyaku_hiji, f_kenmei, naiyou, status))
                                {
                                    Cursor.Current = Cursors.Default;
                                    return false;
                                }
                            }
                            else
                            {
                                // 登録データが存在したとき、更新
                                if (!update_taiou_rireki_db(id, f_tyaku_hiji, f_kenmei, naiyou, status))
                                {
                                    Cursor.Current = Cursors.Default;
                                    return false;
                                }
                            }
                        }
                    }
                    Cursor.Current = Cursors.Default;
                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception exception)
            {
                Logs_MessageBox.Show(exception.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Cursor.Current = Cursors.Default;
                return false;
            }
        }

        /// <summary>
        /// Finds a customer whose tel1, tel2, tel3, fax, mobile or ip_tel matches the caller once
        /// hyphens are removed on the database side. caller_id itself is compared as given. Returns
        /// the first row's id, or "" when nothing matches or the query fails. There is no ORDER BY,
        /// so with several matches the choice follows the database's row order.
        /// </summary>
        private string get_id_from_tel_no(string caller_id) {

            string ret = "";

  using (var cnn = new System.Data.SqlServerCe.SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data))
  {
   cnn.Open();

   try
   {
    string sql = @"SELECT * FROM m_kokyaku WHERE
(replace(tel1, '-', '')   = " + sql_atai( caller_id, 1 ) + @") OR
(replace(tel2, '-', '')   = " + sql_atai( caller_id, 1 ) + @") OR
(replace(tel3, '-', '')   = " + sql_atai( caller_id, 1 ) + @") OR
(replace(fax, '-', '')    = " + sql_atai( caller_id, 1 ) + @") OR
(replace(mobile, '-', '') = " + sql_atai( caller_id, 1 ) + @") OR
(replace(ip_tel, '-', '') = " + sql_atai( caller_id, 1 ) + @")
";

    var ds = new System.Data.DataSet(); 
    using (var da = new System.Data.SqlServerCe.SqlCeDataAdapter(sql, cnn))
    {
      da.Fill(ds);
    }
 
    if(ds.Tables[0].Rows.Count > 0)
    {
          ret = ds.Tables[0].Rows[0]["id"].ToString();
    }

   }
   catch (Exception exception)
   {
   Logs_MessageBox.Show(exception.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
   }
   
   finally
   {
     cnn.Close();
   }
  }
            return ret;
        }

        /// <summary>
        /// The steps run in order inside one try, so an exception in one step skips the ones after
        /// it. fps is set to null after disposal, so a later close does not close it twice.
        /// </summary>
        private void PopMain_FormClosing(object sender, FormClosingEventArgs e) {
            try {
                // タイマーを解除
                timer1.Stop();

                // 音を止める
                audio.Stop();

                // 読み上げを止める。
                sz.SpeakAsyncCancelAll();

                // Socket待ち受けを閉じる
                if (fps != null) {
                    fps.Close();
                    fps.Dispose();
                    fps = null;
                }

            } catch (Exception exception) {

                Logs_MessageBox.Show(exception.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);

            }
        }

        /// <summary>
        /// A d_timer of 0 turns off auto-close. Otherwise each tick adds one to t_count. Example:
        /// with d_timer 30, the 31st tick gives 30 - 31 &lt; 0 and calls Close.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e) {
            if (d_timer != 0)
            {
                t_count++;

                if (d_timer - t_count < 0)
                {
                    Close();
                    //黒フォームの ShowDialog 中 (表示方法 3/4) は無効なこのフォームの Close を Mono は無視する: 黒フォームを閉じて次の Tick で閉じる
                    if (bform != null && bform.Visible) bform.Close();
                }

                // The label is updated even on the tick that calls Close, so it can briefly show a
                // remaining value of -1.
                btn_nokori.Text = "残り" + (d_timer - t_count).ToString() + "秒で表示が消えます。　　ここをクリックすると停止します。";
            }
            else
            {
                //自動終了しないように非表示
                btn_nokori.Visible = false;
            }
        }

        /// <summary>
        /// Removing the handler from the static SystemEvents.SessionEnding event drops the
        /// reference that event holds to this form.
        /// </summary>
        private void PopMain_FormClosed(object sender, FormClosedEventArgs e) {
            SystemEvents.SessionEnding -= new SessionEndingEventHandler(this.SystemEvents_SessionEnding);
        }

        /// <summary>
        /// Closing here runs the same FormClosing cleanup as a normal close.
        /// </summary>
        private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e) {
            Close();
        }


        /// <summary>
        /// Clears the customer screen: the countdown label, every text box and combo box, the image
        /// boxes and all four groups of file-path fields. t_count is not reset, so the label shows
        /// d_timer minus the current count. Returns false only if one of the assignments throws.
        /// </summary>
        private bool Init_Gamen()
        {
            try
            {
                if(d_timer == 0)
                {
                    btn_nokori.Visible = false;
                }
                else
                {
                    btn_nokori.Visible = true;
                    btn_nokori.Text = "残り" + (d_timer - t_count).ToString() + "秒で表示が消えます。　　ここをクリックすると停止します。";
                }

                txt_id.Text = "";
                txt_name.Text = "";
                txt_name_kana.Text = "";
                txt_s_date.Text = "";
                txt_corp_kana.Text = "";
                txt_corp_name.Text = "";
                txt_biko.Text = "";
                txt_yubin.Text = "";
                txt_jyusho1.Text = "";
                txt_jyusho2.Text = "";
                txt_tel1.Text = "";
                txt_tel2.Text = "";
                txt_tel3.Text = "";
                txt_fax.Text = "";
                txt_mobile.Text = "";
                txt_ip_tel.Text = "";
                txt_url.Text = "";
                txt_email_1.Text = "";
                txt_email_2.Text = "";

                cmb_sex.Text = "";
                cmb_busyo.Text = "";
                cmb_yakusyoku.Text = "";
                cmb_renrakusaki.Text = "";
                cmb_renraku_houhou.Text = "";

                //リストボックスを未選択
                cmb_sex.SelectedIndex = -1;
                cmb_busyo.SelectedIndex = -1;
                cmb_yakusyoku.SelectedIndex = -1;
                cmb_renrakusaki.SelectedIndex = -1;
                cmb_renraku_houhou.SelectedIndex = -1;

                /*******************
                画像ファイル
                **********************/
                pic_image.Image = Hikari_FAX_Denwa_CTI_Client.Properties.Resources.l_070;
                // The main picture goes back to the built-in resource image, while the attachment,
                // handwriting and PDF boxes below are left blank.
                pic_image.ImageLocation = "";
                txt_filename.Text = "";

                pic_tegaki_1.Image = null;
                pic_tegaki_1.ImageLocation = "";
                txt_tegaki_file_name_1.Text = "";
                pic_tegaki_2.Image = null;
                pic_tegaki_2.ImageLocation = "";
                txt_tegaki_file_name_2.Text = "";
                pic_tegaki_3.Image = null;
                pic_tegaki_3.ImageLocation = "";
                txt_tegaki_file_name_3.Text = "";

                pic_temp_1.Image = null;
                pic_temp_1.ImageLocation = "";
                txt_file_name_1.Text = "";
                pic_temp_2.Image = null;
                pic_temp_2.ImageLocation = "";
                txt_file_name_2.Text = "";
                pic_temp_3.Image = null;
                pic_temp_3.ImageLocation = "";
                txt_file_name_3.Text = "";

                pic_pdf_1.Image = null;
                pic_pdf_1.ImageLocation = "";
                txt_pdf_file_name_1.Text = "";
                pic_pdf_2.Image = null;
                pic_pdf_2.ImageLocation = "";
                txt_pdf_file_name_2.Text = "";
                pic_pdf_3.Image = null;
                pic_pdf_3.ImageLocation = "";
                txt_pdf_file_name_3.Text = "";

                // The stored, deleted, s_ and s_del_ path fields are cleared too, so no file path
                // from the previous customer is kept for the next one.
                gazou_path_1 = "";
                gazou_path_2 = "";
                gazou_path_3 = "";
                tegaki_gazou_path_1 = "";
                tegaki_gazou_path_2 = "";
                tegaki_gazou_path_3 = "";
                pdf_path_1 = "";
                pdf_path_2 = "";
                pdf_path_3 = "";

                del_gazou_path_1 = "";
                del_gazou_path_2 = "";
                del_gazou_path_3 = "";
                del_tegaki_gazou_path_1 = "";
                del_tegaki_gazou_path_2 = "";
                del_tegaki_gazou_path_3 = "";
                del_pdf_path_1 = "";
                del_pdf_path_2 = "";
                del_pdf_path_3 = "";

                s_gazou_path_1 = "";
                s_gazou_path_2 = "";
                s_gazou_path_3 = "";
                s_tegaki_gazou_path_1 = "";
                s_tegaki_gazou_path_2 = "";
                s_tegaki_gazou_path_3 = "";
                s_pdf_path_1 = "";
                s_pdf_path_2 = "";
                s_pdf_path_3 = "";

                s_del_gazou_path_1 = "";
                s_del_gazou_path_2 = "";
                s_del_gazou_path_3 = "";
                s_del_tegaki_gazou_path_1 = "";
                s_del_tegaki_gazou_path_2 = "";
                s_del_tegaki_gazou_path_3 = "";
                s_del_pdf_path_1 = "";
                s_del_pdf_path_2 = "";
                s_del_pdf_path_3 = "";

                return true;
            }
            catch (Exception exception)
            {
                Logs_MessageBox.Show(exception.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        /// <summary>
        /// Loads the response history for id into dgv_ichiran, newest first. When flag is true (the
        /// default), it also adds a row for the current call. Then it replaces the status text
        /// column with a drop-down filled from m_status. Returns false if any query or grid step
        /// throws.
        /// </summary>
        private bool select_taiou_rireki_from_DB(string id, bool flag = true)
        {
            bool ret = false;

  using (var cnn = new System.Data.SqlServerCe.SqlCeConnection(Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.App_Data))
  {
   cnn.Open();

   try
   {
    string caller_id = Hikari_FAX_Denwa_CTI_Popup_Client.Properties.Settings.Default.Caller_ID;
    string new_fuzai_no_str = "外線着信有り";

    // Finds which of the customer's numbers the call came from, comparing the numbers with hyphens
    // and spaces removed. The first match wins, checked in the order tel1, tel2, tel3, fax,
    // mobile, ip_tel. Example: txt_tel2 "03-1234 5678" with caller "0312345678" gives
    // "外線着信有り（電話2）". An empty caller_id matches the first empty box.
    if (caller_id == txt_tel1.Text.Replace("-","").Replace(" ","").Trim())
    {
        new_fuzai_no_str = new_fuzai_no_str + @"（電話1）";
    }
    else if (caller_id == txt_tel2.Text.Replace("-","").Replace(" ","").Trim())
    {
        new_fuzai_no_str = new_fuzai_no_str + @"（電話2）";
    }
    else if (caller_id == txt_tel3.Text.Replace("-","").Replace(" ","").Trim())
    {
        new_fuzai_no_str = new_fuzai_no_str + @"（電話3）";
    }
    else if (caller_id == txt_fax.Text.Replace("-","").Replace(" ","").Trim())
    {
        new_fuzai_no_str = new_fuzai_no_str + @"（FAX）";
    }
    else if (caller_id == txt_mobile.Text.Replace("-","").Replace(" ","").Trim())
    {
        new_fuzai_no_str = new_fuzai_no_str + @"（携帯電話）";
    }
    else if (caller_id == txt_ip_tel.Text.Replace("-","").Replace(" ","").Trim())
    {
        new_fuzai_no_str = new_fuzai_no_str + @"（IP電話）";
    }
    else
    {
      // With no field match, the prefix decides instead: 090, 080, 070, 060, 040, 030, 020 or 010
      // is labelled mobile, 050 is labelled IP, and any other number gets no suffix.
      if (caller_id.StartsWith("090") || caller_id.StartsWith("080") || caller_id.StartsWith("070") || caller_id.StartsWith("060") || caller_id.StartsWith("040") || caller_id.StartsWith("030") || caller_id.StartsWith("020") || caller_id.StartsWith("010"))
      {
        new_fuzai_no_str = new_fuzai_no_str + @"（携帯電話）";
      }
      else if (caller_id.StartsWith("050"))
      {
        new_fuzai_no_str = new_fuzai_no_str + @"（IP電話）";
      }
    }

    string sql = "";

    if (flag)
    {
       // UNION, not UNION ALL, drops exact duplicates. So if a stored row already has the same
       // date and subject with empty content and status, the current-call row does not appear
       // twice. The ORDER BY uses the first SELECT's column name, taiou_bi.
       sql = @"SELECT
taiou_bi as 着信日時,
kenmei as 件名,
naiyou as 内容,
status as ステータス,
'' as 変更フラグ
FROM taiou_rireki
WHERE id = " + sql_atai( id, 2 ) + @"
UNION SELECT
" + sql_atai(tyakushin_nichiji, 1) + @" as 着信日時,
  '" + new_fuzai_no_str + @"' as 件名,
  '' as 内容,
  '' as ステータス,
  '' as 変更フラグ
ORDER BY taiou_bi DESC
";
    }
    else
    {
       // With flag false, only the stored history is shown, with no row for the current call.
       sql = @"SELECT
taiou_bi as 着信日時,
kenmei as 件名,
naiyou as 内容,
status as ステータス,
'' as 変更フラグ
FROM taiou_rireki
WHERE id = " + sql_atai( id, 2 ) + @"
ORDER BY taiou_bi DESC
";
    }

    var ds = new System.Data.DataSet(); 
    using (var da = new System.Data.SqlServerCe.SqlCeDataAdapter(sql, cnn))
    {
      da.Fill(ds);
    }
    // The grid generates its columns from the Japanese aliases. Every lookup below, and the cell
    // reads in update_taiou_ichiran, depend on those exact names.
    dgv_ichiran.DataSource = ds.Tables[0];
    dgv_ichiran.RowHeadersWidth = 25;
    dgv_ichiran.Columns["着信日時"].Width = 120;
    dgv_ichiran.Columns["件名"].Width = 200;
    dgv_ichiran.Columns["内容"].Width = 247;
    dgv_ichiran.Columns["ステータス"].Width = 100;
    dgv_ichiran.Columns["着信日時"].ReadOnly = true;
    dgv_ichiran.Columns["着信日時"].DefaultCellStyle.BackColor = Color.LightGreen;
    // 変更フラグ stays in the bound table but is hidden from the user.
    dgv_ichiran.Columns["変更フラグ"].Visible = false;

    DataGridViewComboBoxColumn ComboBoxColumn = new DataGridViewComboBoxColumn();

    string sql2 = "SELECT" + @"
id as ID,
status as ステータス
FROM m_status
ORDER BY id ASC
";

    var ds2 = new System.Data.DataSet(); 
    using (var da2 = new System.Data.SqlServerCe.SqlCeDataAdapter(sql2, cnn))
    {
     da2.Fill(ds2);
    }

    // The blank first item lets rows with an empty status, such as the current-call row, show a
    // valid value. A combo cell whose value is not in Items raises the grid's DataError event.
    ComboBoxColumn.Items.Add("");                              
    for (int i = 0; i < ds2.Tables[0].Rows.Count; i++)
    {
      ComboBoxColumn.Items.Add((ds2.Tables[0].Rows[i]["ステータス"]).ToString());
    }

    ComboBoxColumn.DataPropertyName = "ステータス";

    // The combo column is inserted at the text column's position and then the text column is
    // removed, so column order is kept. The name is set only after removal, so lookups by "ステータス"
    // find the combo column.
    dgv_ichiran.Columns.Insert(dgv_ichiran.Columns["ステータス"].Index, ComboBoxColumn);
    dgv_ichiran.Columns.Remove("ステータス");
    ComboBoxColumn.Name = "ステータス";
    ComboBoxColumn.DisplayStyleForCurrentCellOnly = true;
    if(dgv_ichiran.RowCount > 0)
    {
        // Column 3 is the status combo after the swap (date, subject, content, status), so focus
        // starts on the newest row's status.
        dgv_ichiran.CurrentCell = dgv_ichiran[3, 0]; 
    }

    ret = true;
   }
   catch (Exception exception)
   {
    Logs_MessageBox.Show(exception.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
    ret = false;
   }
   finally
   {
     cnn.Close();
   }
  }

  return ret;
        }
    }
}
