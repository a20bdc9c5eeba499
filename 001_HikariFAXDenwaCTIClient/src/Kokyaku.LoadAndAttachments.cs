/*
 * Shows one customer record and manages the image attachments that go with it.
 * select_kokyaku_from_DB reads a single m_kokyaku row by numeric id and copies its columns into
 * the form's text boxes and combo boxes. Each phone column passes through henkan_tel, which pads
 * the parts so they line up in fixed-width fields. The four set_cmb_ methods each refill one combo
 * box with the distinct stored values of one column. Each of the three image slots keeps its state
 * in a picture box, a file-name text box and paired path fields: insert copies a chosen file into
 * the application-data folder and sets them, delete clears them and records the removed name, and
 * download writes the displayed image out again. Every database connection is opened and closed
 * inside the method that uses it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.IO;
using System.Web.UI;


namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class Kokyaku : Form
    {
        /// <summary>
        /// Returns true whenever the query runs, whether or not a row matched; when no row matches,
        /// every control keeps what it showed before. A failure inside the try is shown in a
        /// message box and yields false. The connection is opened before the try, so an exception
        /// from Open is not caught here and reaches the caller instead.
        /// </summary>
        private bool select_kokyaku_from_DB(string id)
        {
            bool blnRet = false;
            // A fresh connection is built on every call from the App_Data connection setting, and
            // the finally block below closes it again.
            SqlCeConnection DBcon = new SqlCeConnection(Properties.Settings.Default.App_Data);

            // データベースをオープンします。
            DBcon.Open();

            try
            {
                string sql = "";

                // SELECT文の作成
                sql = "SELECT * FROM m_kokyaku WHERE id = @id";

                // Receives the parsed id; its value is bound only when TryParse succeeds.
                int id_value;

                // SELECT文の実行
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, DBcon))
                {
                    // A non-numeric id binds DBNull, and "id = NULL" is never true in SQL, so the
                    // query returns no rows. For example, "abc" leaves the form unchanged but
                    // still returns true, while "12" binds the integer 12 and loads that customer.
                    adapter.SelectCommand.Parameters.Add("@id", SqlDbType.Int).Value =
                        int.TryParse(id, out id_value) ? (object)id_value : DBNull.Value;

                    // データテーブルにデータをセット
                    adapter.Fill(ds);
                    adapter.Dispose();
                }

                // レコードが存在した場合
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Only the first row of the result is read; any further rows with the same id
                    // would be ignored.
                    txt_id.Text = ds.Tables[0].Rows[0]["id"].ToString();
                    txt_name.Text = ds.Tables[0].Rows[0]["name"].ToString();
                    txt_name_kana.Text = ds.Tables[0].Rows[0]["name_kana"].ToString();
                    txt_s_date.Text = ds.Tables[0].Rows[0]["s_date"].ToString();

                    // The sex column is stored as a code. "1" and "2" select the two combo labels
                    // (male, female). Any other value clears the combo, and that includes NULL,
                    // whose ToString is an empty string.
                    switch(ds.Tables[0].Rows[0]["sex"].ToString()){
                        case "1":
                            cmb_sex.Text = "男性";
                            break;
                        case "2":
                            cmb_sex.Text = "女性";
                            break;
                        default:
                            cmb_sex.Text = "";
                            break;
                    }

                    txt_corp_name.Text = ds.Tables[0].Rows[0]["corp_name"].ToString();
                    txt_corp_kana.Text = ds.Tables[0].Rows[0]["corp_name_kana"].ToString();
                    // Combo boxes get their Text set directly, so the stored value shows even when
                    // it is not among the items that the set_cmb_ methods loaded.
                    cmb_busyo.Text = ds.Tables[0].Rows[0]["busyo"].ToString();
                    cmb_yakusyoku.Text  = ds.Tables[0].Rows[0]["yakusyoku"].ToString();
                    cmb_renrakusaki.Text = ds.Tables[0].Rows[0]["renrakusaki"].ToString();
                    cmb_renraku_houhou.Text = ds.Tables[0].Rows[0]["renraku_houhou"].ToString();
                    txt_biko.Text = ds.Tables[0].Rows[0]["biko"].ToString();
                    txt_yubin.Text = ds.Tables[0].Rows[0]["yubin_no"].ToString();
                    txt_jyusho1.Text = ds.Tables[0].Rows[0]["jyusho1"].ToString();
                    txt_jyusho2.Text = ds.Tables[0].Rows[0]["jyusho2"].ToString();
                    // Fixed-line numbers and fax use henkan_tel mode 1, which gives a 5-character
                    // first part; mobile and IP numbers below use mode 2, which gives a
                    // 3-character first part.
                    txt_tel1.Text = this.henkan_tel(ds.Tables[0].Rows[0]["tel1"].ToString(), 1);
                    txt_tel2.Text = this.henkan_tel(ds.Tables[0].Rows[0]["tel2"].ToString(), 1);
                    txt_tel3.Text = this.henkan_tel(ds.Tables[0].Rows[0]["tel3"].ToString(), 1);
                    txt_fax.Text = this.henkan_tel(ds.Tables[0].Rows[0]["fax"].ToString(), 1);
                    txt_mobile.Text = this.henkan_tel(ds.Tables[0].Rows[0]["mobile"].ToString(), 2);
                    txt_ip_tel.Text = this.henkan_tel(ds.Tables[0].Rows[0]["ip_tel"].ToString(), 2);
                    txt_email_1.Text = ds.Tables[0].Rows[0]["email"].ToString();
                    txt_email_2.Text = ds.Tables[0].Rows[0]["email2"].ToString();
                    txt_url.Text = ds.Tables[0].Rows[0]["url"].ToString();

                    // Only the stored file name text is loaded here; pic_image is not reloaded by
                    // this method.
                    txt_filename.Text = ds.Tables[0].Rows[0]["pict_file"].ToString();

                    // The hand-written memo, image attachment and PDF names are loaded as text
                    // only; the pic_temp picture boxes are not filled by this method.
                    txt_tegaki_file_name_1.Text = ds.Tables[0].Rows[0]["tegakimemo1"].ToString();
                    txt_tegaki_file_name_2.Text = ds.Tables[0].Rows[0]["tegakimemo2"].ToString();
                    txt_tegaki_file_name_3.Text = ds.Tables[0].Rows[0]["tegakimemo3"].ToString();

                    txt_file_name_1.Text = ds.Tables[0].Rows[0]["gazoutemp1"].ToString();
                    txt_file_name_2.Text = ds.Tables[0].Rows[0]["gazoutemp2"].ToString();
                    txt_file_name_3.Text = ds.Tables[0].Rows[0]["gazoutemp3"].ToString();

                    txt_pdf_file_name_1.Text = ds.Tables[0].Rows[0]["pdf1"].ToString();
                    txt_pdf_file_name_2.Text = ds.Tables[0].Rows[0]["pdf2"].ToString();
                    txt_pdf_file_name_3.Text = ds.Tables[0].Rows[0]["pdf3"].ToString();
                }

                // Reached when the query completes, even if the row count was zero.
                blnRet = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                blnRet = false;
            }
            finally
            {
                //データベースをクローズします
                DBcon.Close();
            }

            return blnRet;
        }

        /// <summary>
        /// Splits a stored number on hyphens and right-pads each part with spaces so the parts line
        /// up in fixed columns. The first part is padded to 5 characters in mode 1 or 3 in mode 2,
        /// and the second and third parts to 4. PadRight never truncates, so longer parts keep
        /// their full length. Example: in mode 1, "03-1234-5678" becomes "03   -1234-5678"; in mode
        /// 2, "090-12-5678" becomes "090-12  -5678". Any mode other than 1 or 2 returns an empty
        /// string.
        /// </summary>
        private string henkan_tel(string tel_str, int mode)
        {
            try
            {
                char[] delimiterChars = { '-' };
                // An empty input splits into one empty part, so mode 1 returns five spaces and
                // mode 2 returns three spaces rather than an empty string.
                string[] array_tel = tel_str.Split(delimiterChars);

                string ret = "";
                switch (mode)
                {
                    case 1:
                        if (array_tel.Length == 1)
                        {
                            ret = array_tel[0].PadRight(5, ' ');
                        }
                        else if (array_tel.Length == 2)
                        {
                            ret = array_tel[0].PadRight(5, ' ') + "-" + array_tel[1].PadRight(4, ' ');
                        }
                        else
                        {
                            // With three or more parts only indices 0 to 2 are used; for example,
                            // "1-2-3-4" in mode 1 gives "1    -2   -3   " and the fourth part is
                            // dropped.
                            ret = array_tel[0].PadRight(5, ' ') + "-" + array_tel[1].PadRight(4, ' ') + "-" + array_tel[2].PadRight(4, ' ');
                        }
                        break;
                    case 2:
                        if (array_tel.Length == 1)
                        {
                            ret = array_tel[0].PadRight(3, ' ');
                        }
                        else if (array_tel.Length == 2)
                        {
                            ret = array_tel[0].PadRight(3, ' ') + "-" + array_tel[1].PadRight(4, ' ');
                        }
                        else
                        {
                            ret = array_tel[0].PadRight(3, ' ') + "-" + array_tel[1].PadRight(4, ' ') + "-" + array_tel[2].PadRight(4, ' ');
                        }
                        break;
                }
                return ret;
            }
            catch (Exception ex)
            {
                // A null input throws in Split and ends here, so the user sees the message and the
                // method returns an empty string.
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );

                return "";
            }
        }

        /// <summary>
        /// Turns a value into SQL literal text for statements built as strings. A null value, an
        /// empty string, or a string that TrimEnd reduces to nothing (all whitespace) yields the
        /// bare word null. Otherwise mode 2 returns the text unquoted, mode 4 reparses it as a
        /// date, and modes 1, 3 and any other wrap it in single quotes. Example: 42 in mode 2 gives
        /// 42, "abc" in mode 1 gives 'abc', and "   " in any mode gives null.
        /// </summary>
        private string sql_atai(object atai, int mode)
        {
            string rtn = "";

            if (atai == null || string.IsNullOrEmpty(atai.ToString()) || atai.ToString().TrimEnd().Length == 0)
            {
                return "null";
            }
            else
            {
                switch(mode){
                    // 文字列の場合
                    case 1:
                        rtn = "'" + atai.ToString() + "'";
                        break;

                    // 整数の場合
                    case 2:
                        rtn = atai.ToString();
                        break;

                    // 小数の場合
                    case 3:
                        rtn = "'" + atai.ToString() + "'";
                        break;

                    // 日付の場合
                    case 4:
                        // DateTime.Parse reads the text with the current culture and throws
                        // FormatException on text it cannot read; nothing here catches it, so the
                        // exception goes to the caller. ToShortDateString drops any time part and
                        // formats with the current culture as well.
                        DateTime func_date = DateTime.Parse(atai.ToString());
                        rtn = "'" + func_date.ToShortDateString().ToString() + "'";
                        break;

                    default:
                        rtn = "'" + atai.ToString() + "'";
                        break;
                }
                return rtn;
            }
        }

        /// <summary>
        /// Pressing Enter in the phone search box runs select_tel_name_from_DB; other keys pass
        /// through untouched. Either result ends the handler, and an exception thrown by the search
        /// is shown in a message box.
        /// </summary>
        private void txt_search_tel_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // '\r' is the KeyChar that the Enter key produces in a KeyPress event.
                if (e.KeyChar == '\r')
                {
                    if (this.select_tel_name_from_DB() != true)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Same Enter handling as the phone search box, so both search boxes start the same search.
        /// </summary>
        private void txt_search_name_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    if (this.select_tel_name_from_DB() != true)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Opens pict_form modally for the current customer id and a picture path, then refreshes
        /// pic_image from txt_filename once the dialog closes.
        /// </summary>
        private void pic_image_Click(object sender, EventArgs e)
        {
            try
            {
                string path = this.txt_filename.Text;
                // Personal is the user's Documents folder; picture names stored without a
                // directory are looked up in its picture subfolder.
                string pa = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string bitmap_path = pa + "\\Hikari FAX Denwa CTI Client\\picture\\";

                if (!String.IsNullOrEmpty(txt_filename.Text))
                {
                    // GetFileName equals the whole text only when the text has no directory part.
                    // Example: "a.png" becomes Documents\Hikari FAX Denwa CTI Client\picture\a.png
                    // if that file exists, while "C:\img\a.png" is passed unchanged. A bare name
                    // with no matching file in the folder is also passed unchanged.
                    if (Path.GetFileName(txt_filename.Text) == txt_filename.Text)
                    {
                        if (File.Exists(bitmap_path + Path.GetFileName(txt_filename.Text)) == true)
                        {
                            path = bitmap_path + Path.GetFileName(txt_filename.Text);
                        }
                    }
                }

                // ShowDialog blocks until pict_form closes, so the refresh below sees whatever
                // state the dialog left; Close and Dispose then release its window.
                pict_form frm_pict = new pict_form(this.txt_id.Text, path);
                frm_pict.ShowDialog(this);
                frm_pict.Close();
                frm_pict.Dispose();

                // This check uses txt_filename.Text as it stands, not the resolved path, so a bare
                // name is checked against the process's current directory. If the text is set but
                // no file exists there, pic_image is left as it was.
                if (!String.IsNullOrEmpty(txt_filename.Text))
                {
                    if (System.IO.File.Exists(txt_filename.Text) == true)
                    {
                        pic_image.Image = null;
                        pic_image.ImageLocation = txt_filename.Text;
                    }
                }
                else
                {
                    // An empty file name falls back to the built-in l_070 resource and clears
                    // ImageLocation, so no file path stays attached to the box.
                    pic_image.Image = Properties.Resources.l_070;
                    pic_image.ImageLocation = "";
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Refills cmb_busyo with each distinct non-NULL busyo value in ascending order; GROUP BY
        /// yields one row per value, so the list has no duplicates. Items are cleared first, so
        /// repeated calls replace rather than append. A failed query leaves the list empty or
        /// holding only the rows read before the failure. Returns true only when every row was
        /// read.
        /// </summary>
        private bool set_cmb_busyo()
        {
            SqlCeConnection DBcon = new SqlCeConnection(Properties.Settings.Default.App_Data);
            SqlCeCommand cmd = null;
            SqlCeDataReader dataReader = null;
            string carriArray = null;
            bool blnRet = false;

            try
            {
                //ComboBox初期化
                cmb_busyo.Items.Clear();

                //2.SQL文を作る
                cmd = new SqlCeCommand("SELECT busyo FROM m_kokyaku WHERE busyo IS NOT NULL GROUP BY busyo ORDER BY busyo", DBcon);

                //3.実行し、結果を返す。
                cmd.Connection.Open();
                // The reader needs the connection opened on the line above; cmd.Connection is
                // DBcon, the same object the finally block closes.
                dataReader = cmd.ExecuteReader();

                while (dataReader.Read() == true)
                {
                    //7.ComboBoxへItemとして追加をする。
                    carriArray = dataReader[0].ToString();
                    // NULLs are already excluded by the WHERE clause; an empty-string value still
                    // passes this check and becomes a blank item.
                    if (carriArray != null)
                    {
                        cmb_busyo.Items.Add(carriArray);
                    }
                }

                blnRet = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
            finally
            {
                //DBの各オブジェクトをクローズします
                if (dataReader != null)
                {
                    // The reader is closed before the connection, because an open reader keeps its
                    // connection busy.
                    dataReader.Close();
                    dataReader.Dispose();
                }

                if (DBcon != null)
                {
                    DBcon.Close();
                    DBcon.Dispose();
                }
            }

            return blnRet;
        }

        /// <summary>
        /// Same pattern as set_cmb_busyo, for the yakusyoku column and cmb_yakusyoku: distinct
        /// non-NULL values, sorted, list cleared first, true only when every row was read.
        /// </summary>
        private bool set_cmb_yakusyoku()
        {
            SqlCeConnection DBcon = new SqlCeConnection(Properties.Settings.Default.App_Data);
            SqlCeCommand cmd = null;
            SqlCeDataReader dataReader = null;
            string carriArray = null;
            bool blnRet = false;

            try
            {
                //ComboBox初期化
                cmb_yakusyoku.Items.Clear();

                //2.SQL文を作る
                cmd = new SqlCeCommand("SELECT yakusyoku FROM m_kokyaku WHERE yakusyoku IS NOT NULL GROUP BY yakusyoku ORDER BY yakusyoku", DBcon);

                //3.実行し、結果を返す。
                cmd.Connection.Open();
                // Runs on the connection opened just above; the finally block closes the reader
                // and then the connection.
                dataReader = cmd.ExecuteReader();

                while (dataReader.Read() == true)
                {
                    //7.ComboBoxへItemとして追加をする。
                    carriArray = dataReader[0].ToString();
                    if (carriArray != null)
                    {
                        cmb_yakusyoku.Items.Add(carriArray);
                    }
                }

                blnRet = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
            finally
            {
                //DBの各オブジェクトをクローズします
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                }

                if (DBcon != null)
                {
                    DBcon.Close();
                    DBcon.Dispose();
                }
            }

            return blnRet;
        }

        /// <summary>
        /// Same pattern as set_cmb_busyo, for the renrakusaki column and cmb_renrakusaki: distinct
        /// non-NULL values in ascending order, old items cleared first, and a message box with a
        /// false result on failure.
        /// </summary>
        private bool set_cmb_renrakusaki()
        {
            SqlCeConnection DBcon = new SqlCeConnection(Properties.Settings.Default.App_Data);
            SqlCeCommand cmd = null;
            SqlCeDataReader dataReader = null;
            string carriArray = null;
            bool blnRet = false;

            try
            {
                //ComboBox初期化
                cmb_renrakusaki.Items.Clear();

                //2.SQL文を作る
                cmd = new SqlCeCommand("SELECT renrakusaki FROM m_kokyaku WHERE renrakusaki IS NOT NULL GROUP BY renrakusaki ORDER BY renrakusaki", DBcon);

                //3.実行し、結果を返す。
                cmd.Connection.Open();
                // Runs on the connection opened just above; the finally block closes the reader
                // and then the connection.
                dataReader = cmd.ExecuteReader();

                while (dataReader.Read() == true)
                {
                    //7.ComboBoxへItemとして追加をする。
                    carriArray = dataReader[0].ToString();
                    if (carriArray != null)
                    {
                        cmb_renrakusaki.Items.Add(carriArray);
                    }
                }

                blnRet = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
            finally
            {
                //DBの各オブジェクトをクローズします
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                }

                if (DBcon != null)
                {
                    DBcon.Close();
                    DBcon.Dispose();
                }
            }

            return blnRet;
        }

        /// <summary>
        /// Same pattern as set_cmb_busyo, for the renraku_houhou column and cmb_renraku_houhou:
        /// distinct non-NULL values in ascending order, old items cleared first, and a message box
        /// with a false result on failure.
        /// </summary>
        private bool set_cmb_renraku_houhou()
        {
            SqlCeConnection DBcon = new SqlCeConnection(Properties.Settings.Default.App_Data);
            SqlCeCommand cmd = null;
            SqlCeDataReader dataReader = null;
            string carriArray = null;
            bool blnRet = false;

            try
            {
                //ComboBox初期化
                cmb_renraku_houhou.Items.Clear();

                //2.SQL文を作る
                cmd = new SqlCeCommand("SELECT renraku_houhou FROM m_kokyaku WHERE renraku_houhou IS NOT NULL GROUP BY renraku_houhou ORDER BY renraku_houhou", DBcon);

                //3.実行し、結果を返す。
                cmd.Connection.Open();
                // Runs on the connection opened just above; the finally block closes the reader
                // and then the connection.
                dataReader = cmd.ExecuteReader();

                while (dataReader.Read() == true)
                {
                    //7.ComboBoxへItemとして追加をする。
                    carriArray = dataReader[0].ToString();
                    if (carriArray != null)
                    {
                        cmb_renraku_houhou.Items.Add(carriArray);
                    }
                }

                blnRet = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
            finally
            {
                //DBの各オブジェクトをクローズします
                if (dataReader != null)
                {
                    dataReader.Close();
                    dataReader.Dispose();
                }

                if (DBcon != null)
                {
                    DBcon.Close();
                    DBcon.Dispose();
                }
            }

            return blnRet;
        }

        /// <summary>
        /// Shown fires once, when the form is first displayed, so the cursor starts in the id box.
        /// </summary>
        private void Kokyaku_Shown(object sender, EventArgs e)
        {
            txt_id.Focus();
        }

        /// <summary>
        /// Each time a grid cell is entered, the grid's input mode is set to Hiragana, so typing
        /// there starts in kana input.
        /// </summary>
        private void dgv_ichiran_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            dgv_ichiran.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
        }

        /// <summary>
        /// Attaches an image to slot 1. The chosen file is copied into the application-data folder
        /// under the fixed name temp_master_1 plus the original extension, and the slot's picture
        /// box, name box and path fields are then pointed at the copy. Every pick with the same
        /// extension targets the same file, so a new pick replaces the earlier copy.
        /// </summary>
        private void btn_temp_insert_1_Click(object sender, EventArgs e)
        {
            try
            {
                // A picture already in the slot triggers a confirmation; Cancel returns before any
                // dialog opens, and nothing changes.
                if (this.pic_temp_1.Image != null)
                {
                    if (Logs_MessageBox.Show(
                        "既に画像が追加されていますが、\r\n追加してもよろしいですか？",
                        "確認",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question
                    ) != DialogResult.OK)
                    {
                        return;
                    }
                }

                /*ダイアログのインスタンスを生成*/
                OpenFileDialog ofd = new OpenFileDialog();

                ofd.FileName = "";
                //[ファイルの種類] を設定します
                ofd.Filter = "画像ファイル|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tiff;*.tif|すべてのファイル|*.*";
                //ダイアログの上の方に表示する文字列を指定します
                ofd.Title = "画像ファイルを指定してください。";
                //存在しないパスが指定されたとき警告を表示する
                ofd.CheckPathExists = true;
                //ダイアログを閉じる前に現在のディレクトリを復元する
                ofd.RestoreDirectory = true;

                //ダイアログを表示する
                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    // Cancelling the file dialog disposes it and resets the cursor; nothing is
                    // copied and the slot keeps its previous state.
                    ofd.Dispose();

                    Cursor.Current = System.Windows.Forms.Cursors.Default;

                    return;
                }

                //アプリケーションデータフォルダ
                string app_data_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // The folder path is only built, not created; if the folder does not exist,
                // File.Copy throws and the catch shows the error.
                string foler_path = app_data_path + "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";
                // Example: picking C:\scans\card.JPG gives temp_master_1.JPG in that folder; the
                // extension keeps its original case.
                string gazou_path = foler_path + "temp_master_1" + Path.GetExtension(ofd.FileName);

                // The true argument makes File.Copy replace an existing copy with the same name
                // instead of throwing.
                File.Copy(ofd.FileName, gazou_path, true);
                ofd.Dispose();

                // The name box holds only the file name, while gazou_path_1 and s_gazou_path_1
                // hold the full path of the copy.
                this.txt_file_name_1.Text = Path.GetFileName(gazou_path);
                this.gazou_path_1 = gazou_path;
                this.s_gazou_path_1 = gazou_path;

                // Setting ImageLocation makes the picture box load the copy, which also leaves
                // Image non-null for the next insert's confirmation check.
                this.pic_temp_1.ImageLocation = gazou_path;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Clears slot 1 after confirmation. No file on disk is touched here: the removed file name
        /// goes into del_gazou_path_1 and s_del_gazou_path_1, and the live path fields and name box
        /// are emptied.
        /// </summary>
        private void btn_temp_delete_1_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty name box means nothing is attached, so a warning is shown and the slot
                // stays as it is.
                if (string.IsNullOrEmpty(txt_file_name_1.Text))
                {
                    Logs_MessageBox.Show(
                        "画像が登録されていません。",
                        "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                    return;
                }

                if (Logs_MessageBox.Show(
                    "画像を削除します。\r\nよろしいですか？",
                    "確認",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question
                ) != DialogResult.OK)
                {
                    return;
                }

                // 画像を削除する
                pic_temp_1.Image = null;
                pic_temp_1.ImageLocation = "";
                // The name is captured here because the text box is cleared two lines below; the
                // recorded value is the bare file name, not the full path.
                this.del_gazou_path_1 = txt_file_name_1.Text;
                this.s_del_gazou_path_1 = txt_file_name_1.Text;
                txt_file_name_1.Text = "";
                this.gazou_path_1 = "";
                this.s_gazou_path_1 = "";
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Saves the image currently displayed in pic_temp_1 to a file the user chooses, encoded in
        /// the format that matches the extension of the chosen name. It requires a name in
        /// txt_file_name_1 and a confirmed prompt first.
        /// </summary>
        private void btn_temp_download_1_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_file_name_1.Text))
                {
                    Logs_MessageBox.Show(
                        "画像が登録されていません。",
                        "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                    return;
                }

                if (Logs_MessageBox.Show(
                    "画像をダウンロードします。\r\nよろしいですか？",
                    "確認",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question
                ) != DialogResult.OK)
                {
                    return;
                }

                // Each filter entry offers one format, but the format actually written depends on
                // the extension in the final file name, not on the selected filter index.
                SaveFileDialog sfd = new SaveFileDialog();

                sfd.FileName = "";
                sfd.Filter = "BMP形式|*.bmp|GIF形式|*.gif|JPEG形式|*.jpeg|PNG形式|*.png|TIFF形式|*.tiff";
                sfd.Title = "画像ファイル名と保存先を指定してください。";
                sfd.CheckPathExists = true;
                sfd.RestoreDirectory = true;

                //ダイアログを表示する 　OK以外は処理を抜ける
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    // Cancelling the save dialog disposes it, resets the cursor and returns
                    // without writing anything.
                    sfd.Dispose();

                    Cursor.Current = System.Windows.Forms.Cursors.Default;

                    return;
                }

                sfd.Dispose();

                //拡張子を取得して、その拡張子によって処理を分けます
                string ext2 = System.IO.Path.GetExtension(sfd.FileName);

                // The match is made on the upper-cased extension: "photo.png" gives ".PNG" and is
                // saved as PNG, and "photo.Tiff" gives ".TIFF" and is saved as TIFF.
                switch (ext2.ToUpper())
                {
                    case ".BMP":
                        // Image.Save re-encodes the in-memory image, so the output format can
                        // differ from that of the attached file it was loaded from.
                        pic_temp_1.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                        break;
                    case ".GIF":
                        pic_temp_1.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Gif);
                        break;
                    case ".JPG":
                    case ".JPEG":
                        pic_temp_1.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                        break;
                    case ".PNG":
                        pic_temp_1.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Png);
                        break;
                    case ".TIF":
                    case ".TIFF":
                        pic_temp_1.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Tiff);
                        break;
                }

                Logs_MessageBox.Show(
                    "画像をダウンロードしました。",
                    "確認",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Slot 2 counterpart of the slot 1 insert: it confirms before replacing, copies the file
        /// to temp_master_2 plus the original extension, and sets pic_temp_2, txt_file_name_2,
        /// gazou_path_2 and s_gazou_path_2.
        /// </summary>
        private void btn_temp_insert_2_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.pic_temp_2.Image != null)
                {
                    if (Logs_MessageBox.Show(
                        "既に画像が追加されていますが、\r\n追加してもよろしいですか？",
                        "確認",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question
                    ) != DialogResult.OK)
                    {
                        return;
                    }
                }

                /*ダイアログのインスタンスを生成*/
                OpenFileDialog ofd = new OpenFileDialog();

                ofd.FileName = "";
                //[ファイルの種類] を設定します
                ofd.Filter = "画像ファイル|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tiff;*.tif|すべてのファイル|*.*";
                //ダイアログの上の方に表示する文字列を指定します
                ofd.Title = "画像ファイルを指定してください。";
                //存在しないパスが指定されたとき警告を表示する
                ofd.CheckPathExists = true;
                //ダイアログを閉じる前に現在のディレクトリを復元する
                ofd.RestoreDirectory = true;

                //ダイアログを表示する
                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    ofd.Dispose();

                    Cursor.Current = System.Windows.Forms.Cursors.Default;

                    return;
                }

                //アプリケーションデータフォルダ
                string app_data_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string foler_path = app_data_path + "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";
                // Example: picking photo.png gives temp_master_2.png, which stays apart from slot
                // 1's copy because the base name differs.
                string gazou_path = foler_path + "temp_master_2" + Path.GetExtension(ofd.FileName);

                // The existing copy with the same name is overwritten; a missing folder makes this
                // throw into the catch below.
                File.Copy(ofd.FileName, gazou_path, true);
                ofd.Dispose();

                this.txt_file_name_2.Text = Path.GetFileName(gazou_path);
                this.gazou_path_2 = gazou_path;
                this.s_gazou_path_2 = gazou_path;

                this.pic_temp_2.ImageLocation = gazou_path;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Slot 2 counterpart of the delete: after confirmation it records the removed name in
        /// del_gazou_path_2 and s_del_gazou_path_2 and empties the live fields; no file is removed.
        /// </summary>
        private void btn_temp_delete_2_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_file_name_2.Text))
                {
                    Logs_MessageBox.Show(
                        "画像が登録されていません。",
                        "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                    return;
                }

                if (Logs_MessageBox.Show(
                    "画像を削除します。\r\nよろしいですか？",
                    "確認",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question
                ) != DialogResult.OK)
                {
                    return;
                }

                // 画像を削除する
                this.pic_temp_2.Image = null;
                this.pic_temp_2.ImageLocation = "";
                // Captured before the name box is cleared two lines below.
                this.del_gazou_path_2 = this.txt_file_name_2.Text;
                this.s_del_gazou_path_2 = txt_file_name_2.Text;
                this.txt_file_name_2.Text = "";
                this.gazou_path_2 = "";
                this.s_gazou_path_2 = "";
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Slot 2 counterpart of the download: saves pic_temp_2's current image with the format
        /// chosen from the extension of the chosen file name.
        /// </summary>
        private void btn_temp_download_2_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_file_name_2.Text))
                {
                    Logs_MessageBox.Show(
                        "画像が登録されていません。",
                        "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                    return;
                }

                if (Logs_MessageBox.Show(
                    "画像をダウンロードします。\r\nよろしいですか？",
                    "確認",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question
                ) != DialogResult.OK)
                {
                    return;
                }

                SaveFileDialog sfd = new SaveFileDialog();

                sfd.FileName = "";
                sfd.Filter = "BMP形式|*.bmp|GIF形式|*.gif|JPEG形式|*.jpeg|PNG形式|*.png|TIFF形式|*.tiff";
                sfd.Title = "画像ファイル名と保存先を指定してください。";
                sfd.CheckPathExists = true;
                sfd.RestoreDirectory = true;

                //ダイアログを表示する 　OK以外は処理を抜ける
                if (sfd.ShowDialog() != DialogResult.OK)
                {
                    sfd.Dispose();

                    Cursor.Current = System.Windows.Forms.Cursors.Default;

                    return;
                }

                sfd.Dispose();

                //拡張子を取得して、その拡張子によって処理を分けます
                string ext2 = System.IO.Path.GetExtension(sfd.FileName);

                // Same upper-cased extension match as slot 1, for example "scan.gif" becomes
                // ".GIF" and is saved as GIF.
                switch (ext2.ToUpper())
                {
                    case ".BMP":
                        pic_temp_2.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                        break;
                    case ".GIF":
                        pic_temp_2.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Gif);
                        break;
                    case ".JPG":
                    case ".JPEG":
                        pic_temp_2.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                        break;
                    case ".PNG":
                        pic_temp_2.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Png);
                        break;
                    case ".TIF":
                    case ".TIFF":
                        pic_temp_2.Image.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Tiff);
                        break;
                }

                Logs_MessageBox.Show(
                    "画像をダウンロードしました。",
                    "確認",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Slot 3 counterpart of the slot 1 insert: it confirms before replacing, copies the file
        /// to temp_master_3 plus the original extension, and sets pic_temp_3, txt_file_name_3,
        /// gazou_path_3 and s_gazou_path_3.
        /// </summary>
        private void btn_temp_insert_3_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.pic_temp_3.Image != null)
                {
                    if (Logs_MessageBox.Show(
                        "既に画像が追加されていますが、\r\n追加してもよろしいですか？",
                        "確認",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question
                    ) != DialogResult.OK)
                    {
                        return;
                    }
                }

                /*ダイアログのインスタンスを生成*/
                OpenFileDialog ofd = new OpenFileDialog();

                ofd.FileName = "";
                //[ファイルの種類] を設定します
                ofd.Filter = "画像ファイル|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tiff;*.tif|すべてのファイル|*.*";
                //ダイアログの上の方に表示する文字列を指定します
                ofd.Title = "画像ファイルを指定してください。";
                //存在しないパスが指定されたとき警告を表示する
                ofd.CheckPathExists = true;
                //ダイアログを閉じる前に現在のディレクトリを復元する
                ofd.RestoreDirectory = true;

                //ダイアログを表示する
                if (ofd.ShowDialog() != DialogResult.OK)
                {
                    ofd.Dispose();

                    Cursor.Current = System.Windows.Forms.Cursors.Default;

                    return;
                }

                //アプリケーションデータフォルダ
                string app_data_path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string foler_path = app_data_path + "\\EVNENIA.JP\\ひかりFAX電話CTIクライアント\\";
                // Example: picking memo.bmp gives temp_master_3.bmp in the same application-data
                // folder used by slots 1 and 2.
                string gazou_path = foler_path + "temp_master_3" + Path.GetExtension(ofd.FileName);

                File.Copy(ofd.FileName, gazou_path, true);
                ofd.Dispose();

                this.txt_file_name_3.Text = Path.GetFileName(gazou_path);
                this.gazou_path_3 = gazou_path;
                this.s_gazou_path_3 = gazou_path;

                // Loading the copy makes Image non-null, so the next insert into slot 3 asks for
                // confirmation.
                this.pic_temp_3.ImageLocation = gazou_path;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }

        /// <summary>
        /// Slot 3 counterpart of the delete: after confirmation it records the removed name in
        /// del_gazou_path_3 and s_del_gazou_path_3 and empties the live fields; no file is removed.
        /// </summary>
        private void btn_temp_delete_3_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(txt_file_name_3.Text))
                {
                    Logs_MessageBox.Show(
                        "画像が登録されていません。",
                        "エラー",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                    return;
                }

                if (Logs_MessageBox.Show(
                    "画像を削除します。\r\nよろしいですか？",
                    "確認",
                    MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Question
                ) != DialogResult.OK)
                {
                    return;
                }

                // 画像を削除する
                this.pic_temp_3.Image = null;
                this.pic_temp_3.ImageLocation = "";
                // Captured before the name box is cleared two lines below, so the bare file name
                // of the removed attachment is kept.
                this.del_gazou_path_3 = this.txt_file_name_3.Text;
                this.s_del_gazou_path_3 = txt_file_name_3.Text;
                this.txt_file_name_3.Text = "";
                this.gazou_path_3 = "";
                this.s_gazou_path_3 = "";
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(
                    ex.Message,
                    "エラー",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
            }
        }
    }
}
