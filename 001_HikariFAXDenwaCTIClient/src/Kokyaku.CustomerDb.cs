/*
 * Reads and writes the customer form's rows in the m_kokyaku and taiou_rireki tables. Most methods
 * use the local SQL Server Compact database named by the App_Data setting, and a few lookups go to
 * the CTI server through CtiServerDB. Each method opens its own connection, shows any error in a
 * message box and returns a status: true or false, or a row count with -1 for an error. Each write
 * runs one statement inside a local transaction and rolls it back on failure. Results reach the
 * user through form controls such as dgv_tel_ichiran, tssl_touroku_kensu and txt_id, and
 * btn_new_Click chains several of these methods into one reset.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.IO;

namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class Kokyaku : Form
    {
        // 電話番号一覧
        private bool select_tel_name_from_DB()
        {
            // Fills dgv_tel_ichiran from m_kokyaku using the two search boxes, then keeps the
            // customer shown in txt_id selected and on screen. Any query or grid error is shown
            // and the method returns false.
            bool result = false;

            // The connection is opened before the try block, so a failure to open the local
            // database is thrown to the caller and is not shown here. On every other path the
            // finally block closes it.
            SqlCeConnection sqlConnection = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            sqlConnection.Open();

            try
            {
                //SQL文作成
                string tel = txt_search_tel.Text.Replace(" ", "").Trim();
                // Only the ends of the name text are trimmed. Inner spaces stay part of the LIKE
                // pattern.
                string name = txt_search_name.Text.Trim();

                string sql = 
                    "SELECT\r\n" +
                    "id as 顧客ID,\r\n" +
                    "tel1 as 電話番号1,\r\n" +
                    "corp_name as 会社名\r\n" +
                    "FROM m_kokyaku\r\n";

                // WHERE is added only when at least one filter has content, so with both boxes
                // empty every customer is listed. Hyphens are removed before the phone text is
                // tested, so a box holding only "--" or spaces counts as empty.
                if (!String.IsNullOrEmpty(tel.Replace("-", "").Trim()) ||
                    !String.IsNullOrEmpty(name)){
                    sql += "WHERE\r\n";

                    if (!String.IsNullOrEmpty(tel.Replace("-", "").Trim()))
                    {
                        // Both sides are compared without hyphens. A typed "03-1234 5678" has its
                        // spaces stripped above and its hyphen removed here, giving "0312345678".
                        // replace(tel1,'-','') turns a stored "03-1234-5678" into the same string,
                        // so the match ignores hyphen placement. It is an exact match, not a
                        // partial one.
                        sql += "replace(tel1,'-','') = " + sql_atai(tel.Replace("-", ""), 1) + "\r\n";
                    }
                    if (!String.IsNullOrEmpty(name))
                    {
                        if (!String.IsNullOrEmpty(tel.Replace("-", "").Trim()))
                        {
                            // AND is written only when the phone condition is already present. A
                            // name condition on its own follows WHERE directly.
                            sql += " AND\r\n";
                        }
                        // Partial match on corp_name. Single quotes are doubled so a name
                        // containing an apostrophe stays inside the quoted literal. A % or _ typed
                        // in the box still acts as a LIKE wildcard.
                        sql += "corp_name like '%" + name.Replace("'", "''") + "%'\r\n";
                    }
                }

                // Rows are sorted by tel1 first and then by corp_name.
                sql += "ORDER BY tel1, corp_name ASC\r\n";

                //SQLアダプタ作成
                DataSet ds = new DataSet();
                // The aliases above become the DataTable column names. The grid code below looks
                // columns up by exactly those strings.
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, sqlConnection))
                {
                    adapter.Fill(ds);
                    adapter.Dispose();
                }

                //スクロール位置を保持
                int Displayed_index = -1;
                try
                {
                    // FirstDisplayedCell is null when the grid shows no cells, for example before
                    // the first load or after an empty result. Reading RowIndex then throws, and
                    // the catch falls back to row 0.
                    Displayed_index = dgv_tel_ichiran.FirstDisplayedCell.RowIndex;
                }
                catch{
                    Displayed_index = 0;
                }

                // Widths and visibility are set again after each bind, because the bound table
                // determines the columns.
                dgv_tel_ichiran.DataSource = ds.Tables[0];
                dgv_tel_ichiran.RowHeadersWidth = 15;
                // The id column stays in the grid but is hidden, since the selection loop below
                // matches rows on it.
                dgv_tel_ichiran.Columns["顧客ID"].Visible = false;
                dgv_tel_ichiran.Columns["電話番号1"].Width = 100;
                dgv_tel_ichiran.Columns["会社名"].Width = 200;

                //最初の行選択を解除
                dgv_tel_ichiran.CurrentCell = null;
                if (dgv_tel_ichiran.Rows.Count > 0)
                {
                    dgv_tel_ichiran.Rows[0].Selected = false;
                }
                //表示中の顧客の行を選択する
                for (int i = 0; i < dgv_tel_ichiran.RowCount; i++)
                {
                    // Ids are compared as strings against the trimmed txt_id, so "5" matches id 5.
                    // When no row matches, nothing is selected and the saved scroll position is
                    // not restored.
                    if (dgv_tel_ichiran.Rows[i].Cells["顧客ID"].Value.ToString() == txt_id.Text.Trim())
                    {
                        dgv_tel_ichiran.Rows[i].Selected = true;
                        // The saved scroll index is reused only while it still fits the new row
                        // count. For example, a saved index of 40 is skipped when the result has
                        // 30 rows. If the matched row is still off screen after that, the grid
                        // scrolls straight to it.
                        if (Displayed_index < dgv_tel_ichiran.RowCount)
                        {
                            dgv_tel_ichiran.FirstDisplayedScrollingRowIndex = Displayed_index;
                        }
                        if (dgv_tel_ichiran.Rows[i].Displayed == false){
                            dgv_tel_ichiran.FirstDisplayedScrollingRowIndex = i;
                        }
                        break;
                    }
                }

                result = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }
            finally
            {
                sqlConnection.Close();
            }

            return result;
        }

        //登録件数の取得
        private bool select_touroku_kensu_from_DB()
        {
            // Writes the total customer count into the status label, such as "登録件数: 25件". Any
            // error is shown and the method returns false.
            bool result = false;

            SqlCeConnection sqlConnection = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            sqlConnection.Open();

            try
            {
                //SQL文作成
                string sql = "SELECT count(*) FROM m_kokyaku";

                //SQLアダプタ作成
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, sqlConnection))
                {
                    adapter.Fill(ds);
                    adapter.Dispose();
                }

                // count(*) always returns one row, so Rows[0][0] exists even when the table is
                // empty, where it reads 0.
                tssl_touroku_kensu.Text = "登録件数: " + ds.Tables[0].Rows[0][0].ToString() + "件";
                result = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }
            finally
            {
                sqlConnection.Close();
            }

            return result;
        }

        /// <summary>
        /// Suggests the next customer id from the local table as the highest id plus one and writes
        /// it into txt_id. For ids 1, 2 and 7 the result is 8, so gaps are never reused.
        /// </summary>
        private bool select_id_max_from_DB()
        {
            bool result = false;

            SqlCeConnection sqlConnection = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            sqlConnection.Open();

            try
            {
                //SQL文作成
                string sql = "SELECT max(id) + 1 FROM m_kokyaku";

                //SQLアダプタ作成
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, sqlConnection))
                {
                    adapter.Fill(ds);
                    adapter.Dispose();
                }

                // On an empty table max(id) + 1 is NULL, which reads back as an empty string, so
                // the first customer gets "1".
                if (!String.IsNullOrEmpty(ds.Tables[0].Rows[0][0].ToString()))
                {
                    txt_id.Text = ds.Tables[0].Rows[0][0].ToString();
                }
                else
                {
                    txt_id.Text = "1";
                }

                result = true;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
            }
            finally
            {
                sqlConnection.Close();
            }

            return result;
        }

        // サーバにアクセス
        private bool select_id_max_from_DB_for_server()
        {
            // Server version of select_id_max_from_DB. It returns true only when the server query
            // gave back a row. With no proxy it returns false without any message, and an
            // exception is shown and also gives false.
            bool result = false;
            try
            {
                //SQL文作成
                string sql = "SELECT max(id) + 1 FROM m_kokyaku";

                //サーバー接続
                CtiServerDB ctiServerDB = new CtiServerDB();
                if (ctiServerDB.proxy != null)
                {
                    System.Data.DataTable dt = ctiServerDB.query(sql);
                    // close runs only after a successful query. If query throws, close is skipped
                    // and control goes straight to the catch.
                    ctiServerDB.close();

                    if (dt.Rows.Count > 0)
                    {
                        // The same empty-table rule as the local version applies here: a NULL
                        // result becomes "1".
                        if (!String.IsNullOrEmpty(dt.Rows[0][0].ToString()))
                        {
                            txt_id.Text = dt.Rows[0][0].ToString();
                        }
                        else
                        {
                            txt_id.Text = "1";
                        }

                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        /// <summary>
        /// Runs only after the user confirms. It clears the screen, puts the next id in txt_id,
        /// then loads the three history lists with an empty id. The first step that fails ends the
        /// chain and restores the cursor. Cancel leaves the form as it was.
        /// </summary>
        private void btn_new_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DialogResult result = Logs_MessageBox.Show("画面を消去してもよろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.OK)
                {
                    //初期化
                    if (Init_Gamen(1) == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    // The cmb_douki_kokyaku setting picks where the next id comes from. "同期する"
                    // uses the server, after reconnect_and_sequrity_check has passed, and any
                    // other value uses the local table. A failed reconnect or check returns before
                    // txt_id is changed.
                    if (Properties.Settings.Default.cmb_douki_kokyaku == "同期する")
                    {
                        //サーバーへアクセス
                        if (reconnect_and_sequrity_check(sender, e) == false)
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }

                        //ID取得
                        if (select_id_max_from_DB_for_server() == false)
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                    else
                    {
                        //ID取得
                        if (select_id_max_from_DB() == false)
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }

                    //対応履歴情報取得
                    if (select_taiou_rireki_from_DB("") == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //対応履歴メール情報取得
                    if (select_taiou_rireki_mail_from_DB("") == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //対応履歴FAX情報取得
                    if (select_taiou_rireki_fax_from_DB("") == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    // Focus moves to the company name only when every load above has succeeded.
                    txt_corp_name.Focus();
                }
                
                // Reached on both cancel and success, so it always undoes the wait cursor set
                // before the prompt.
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
            }
        }

        // ホームページ起動
        private void btn_homepage_Click(object sender, EventArgs e)
        {
            try
            {
                // URLが入力されているかどうか
                if (String.IsNullOrEmpty(txt_url.Text))
                {
                    Logs_MessageBox.Show("URLが未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The only check is that the box is not empty. The text goes to the shell as
                // typed, and anything the shell cannot open throws and is shown by the catch.
                System.Diagnostics.Process.Start(txt_url.Text);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // 電子メール起動
        private void btn_mailsoft_Click(object sender, EventArgs e)
        {
            try
            {
                // 電子メールアドレス1が入力されているかどうか
                if (String.IsNullOrEmpty(txt_email_1.Text))
                {
                    Logs_MessageBox.Show("電子メールアドレス1が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 電子メールアドレス1にアットマークがあるかどうか
                if (txt_email_1.Text.IndexOf("@") == -1)
                {
                    Logs_MessageBox.Show("電子メールアドレス1が正しくありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only emptiness and an "@" are checked. The address is added to mailto: as typed
                // and handed to the shell's default mail handler.
                System.Diagnostics.Process.Start("mailto:" + txt_email_1.Text);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Does the same steps as btn_mailsoft_Click, using the second address box.
        /// </summary>
        private void btn_mailsoft_2_Click(object sender, EventArgs e)
        {
            try
            {
                // 電子メールアドレス2が入力されているかどうか
                if (String.IsNullOrEmpty(txt_email_2.Text))
                {
                    Logs_MessageBox.Show("電子メールアドレス2が未入力です。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // 電子メールアドレス2にアットマークがあるかどうか
                if (txt_email_2.Text.IndexOf("@") == -1)
                {
                    Logs_MessageBox.Show("電子メールアドレス2が正しくありません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                System.Diagnostics.Process.Start("mailto:" + txt_email_2.Text);
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        //該当する顧客の件数を取得する
        private int exist_check_kokyaku_for_DB(string id)
        {
            // Returns how many local m_kokyaku rows have the given id: 0 when there are none and
            // -1 after a query error. The id goes through sql_atai with mode 2, as it does in the
            // insert.
            int result = -1;

            SqlCeConnection sqlConnection = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            // As in the other local methods, a failure to open the connection escapes to the
            // caller and does not come back as -1.
            sqlConnection.Open();

            try
            {
                //SQL文作成
                string sql = "SELECT id FROM m_kokyaku WHERE id = " + sql_atai(id, 2);

                //SQLアダプタ作成
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, sqlConnection))
                {
                    adapter.Fill(ds);
                    adapter.Dispose();
                }

                // The rows are counted rather than read, so a missing id gives 0 and not an error.
                result = ds.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = -1;
            }
            finally
            {
                sqlConnection.Close();
            }

            return result;
        }

        //サーバー：該当する顧客の件数を取得する
        private int exist_check_kokyaku_for_DB_for_server(string id)
        {
            // Returns the server's row count for the id, or 0 when there are none. It stays -1
            // both when there is no proxy and when the query throws, so -1 alone cannot tell those
            // two cases apart.
            int result = -1;

            try
            {
                //SQL文作成
                string sql = "SELECT id FROM m_kokyaku WHERE id = " + sql_atai(id, 2);

                //サーバー接続
                CtiServerDB ctiServerDB = new CtiServerDB();
                if (ctiServerDB.proxy != null)
                {
                    System.Data.DataTable dt = ctiServerDB.query(sql);
                    ctiServerDB.close();

	                if (dt.Rows.Count > 0)
                    {
		                // When a row is found, its id is also written into txt_id, and an empty
		                // value writes "1". The local exist_check_kokyaku_for_DB does not touch
		                // the form.
		                if (!String.IsNullOrEmpty(dt.Rows[0][0].ToString())){
			                txt_id.Text = dt.Rows[0][0].ToString();
		                }
		                else{
			                txt_id.Text = "1";
		                }

                        result = dt.Rows.Count;
	                }
                    else if (dt.Rows.Count == 0)
                    {
		                result = 0;
	                }
	            }
	        }
	        catch (Exception ex) {
		        Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
	        }

	        return result;
        }

        /// <summary>
        /// Inserts what the form currently holds as one m_kokyaku row keyed by txt_id, inside a
        /// local transaction. Only derived file names are stored, and this method copies no files.
        /// On any error it rolls back, shows the message and returns false.
        /// </summary>
        private bool insert_kokyaku_db()
        {
            bool result = false;

            SqlCeConnection sqlConnection = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            sqlConnection.Open();

            SqlCeTransaction sqlTran = sqlConnection.BeginTransaction();
            SqlCeCommand cmd = sqlConnection.CreateCommand();
            cmd.Transaction = sqlTran;
            try
            {
                //SQL作成
                //性別変換
                string sex = "";
                // The sex combo is stored as a code: "男性" becomes "1", "女性" becomes "2", and any
                // other text, including an empty box, becomes an empty string.
                switch (cmb_sex.Text)
                {
                    case "男性":
                        sex = "1";
                        break;
                    case "女性":
                        sex = "2";
                        break;
                    default:
                        sex = "";
                        break;
                }

                //カスタマイズ分
                string pict_file_name = "";
                // Every file slot below follows the same rule: an empty path box stores an empty
                // name.
                if (String.IsNullOrEmpty(txt_filename.Text))
                {
                    pict_file_name = "";
                }
                else
                {
                    // Stored names are built from the customer id plus the extension of the chosen
                    // file. With id "12" and a picture at "C:\img\face.JPG", the stored name is
                    // "12.JPG".
                    pict_file_name = txt_id.Text + Path.GetExtension(txt_filename.Text);
                }

                //カスタマイズ分
                string tegakimemo1_file_name = "";
                if (String.IsNullOrEmpty(txt_tegaki_file_name_1.Text))
                {
                    tegakimemo1_file_name = "";
                }
                else
                {
                    // Handwritten memo names always end in ".bmp", whatever the source text holds.
                    // The first memo of customer 12 is stored as "12_1.bmp".
                    tegakimemo1_file_name = txt_id.Text + "_1.bmp";
                }

                //カスタマイズ分
                string tegakimemo2_file_name = "";
                if (String.IsNullOrEmpty(txt_tegaki_file_name_2.Text))
                {
                    tegakimemo2_file_name = "";
                }
                else
                {
                    tegakimemo2_file_name = txt_id.Text + "_2.bmp";
                }

                //カスタマイズ分
                string tegakimemo3_file_name = "";
                if (String.IsNullOrEmpty(txt_tegaki_file_name_3.Text))
                {
                    tegakimemo3_file_name = "";
                }
                else
                {
                    tegakimemo3_file_name = txt_id.Text + "_3.bmp";
                }

                //カスタマイズ分
                string gazoutemp1_file_name = "";
                if (String.IsNullOrEmpty(txt_file_name_1.Text))
                {
                    gazoutemp1_file_name = "";
                }
                else
                {
                    // Image slots combine the id, the slot number and the source extension. Slot 2
                    // with "scan.png" on customer 12 gives "12_2.png".
                    gazoutemp1_file_name = txt_id.Text + "_1" + Path.GetExtension(txt_file_name_1.Text);
                }

                //カスタマイズ分
                string gazoutemp2_file_name = "";
                if (String.IsNullOrEmpty(txt_file_name_2.Text))
                {
                    gazoutemp2_file_name = "";
                }
                else
                {
                    gazoutemp2_file_name = txt_id.Text + "_2" + Path.GetExtension(txt_file_name_2.Text);
                }

                //カスタマイズ分
                string gazoutemp3_file_name = "";
                if (String.IsNullOrEmpty(txt_file_name_3.Text))
                {
                    gazoutemp3_file_name = "";
                }
                else
                {
                    gazoutemp3_file_name = txt_id.Text + "_3" + Path.GetExtension(txt_file_name_3.Text);
                }

                //カスタマイズ分
                string pdf1_file_name = "";
                if (String.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                {
                    pdf1_file_name = "";
                }
                else
                {
                    // PDF slots use the same pattern, so the first PDF of customer 12 chosen as
                    // "doc.pdf" is stored as "12_1.pdf".
                    pdf1_file_name = txt_id.Text + "_1" + Path.GetExtension(txt_pdf_file_name_1.Text);
                }

                //カスタマイズ分
                string pdf2_file_name = "";
                if (String.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                {
                    pdf2_file_name = "";
                }
                else
                {
                    pdf2_file_name = txt_id.Text + "_2" + Path.GetExtension(txt_pdf_file_name_2.Text);
                }

                //カスタマイズ分
                string pdf3_file_name = "";
                if (String.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                {
                    pdf3_file_name = "";
                }
                else
                {
                    pdf3_file_name = txt_id.Text + "_3" + Path.GetExtension(txt_pdf_file_name_3.Text);
                }

                // SQL文作成
                cmd.CommandText = "INSERT m_kokyaku (\r\n"+
                "id,\r\n"+
                "name,\r\n"+
                "name_kana,\r\n"+
                "s_date,\r\n"+
                "sex,\r\n"+
                "corp_name,\r\n"+
                "corp_name_kana,\r\n"+
                "busyo,\r\n"+
                "yakusyoku,\r\n"+
                "renrakusaki,\r\n"+
                "renraku_houhou,\r\n"+
                "biko,\r\n"+
                "yubin_no,\r\n"+
                "jyusho1,\r\n"+
                "jyusho2,\r\n"+
                "tel1,\r\n"+
                "tel2,\r\n"+
                "tel3,\r\n"+
                "fax,\r\n" +
                "mobile,\r\n" +
                "ip_tel,\r\n" +
                "email,\r\n" +
                "email2,\r\n" +
                "url,\r\n"+
                "pict_file,\r\n" +
                "tegakimemo1,\r\n" +
                "tegakimemo2,\r\n" +
                "tegakimemo3,\r\n" +
                "gazoutemp1,\r\n" +
                "gazoutemp2,\r\n" +
                "gazoutemp3,\r\n" +
                "pdf1,\r\n" +
                "pdf2,\r\n" +
                "pdf3\r\n" +
                ") VALUES (" +sql_atai(txt_id.Text, 2) +",\r\n"+
                sql_atai(txt_name.Text, 1) + ",\r\n" +
                sql_atai(txt_name_kana.Text, 1) + ",\r\n" +
                sql_atai(txt_s_date.Text.Replace("年", "").Replace("月", "").Replace("日", "").Trim(), 3) + ",\r\n" +
                sql_atai(sex, 1) + ",\r\n" +
                sql_atai(txt_corp_name.Text, 1) + ",\r\n"+
                sql_atai(txt_corp_kana.Text, 1) + ",\r\n"+
                sql_atai(cmb_busyo.Text, 1) + ",\r\n" +
                sql_atai(cmb_yakusyoku.Text, 1) + ",\r\n" +
                sql_atai(cmb_renrakusaki.Text, 1) + ",\r\n" +
                sql_atai(cmb_renraku_houhou.Text, 1) + ",\r\n" +
                sql_atai(txt_biko.Text, 1) + ",\r\n" +
                sql_atai(txt_yubin.Text.Replace(" ", ""), 1) + ",\r\n" +
                sql_atai(txt_jyusho1.Text, 1) + ",\r\n" +
                sql_atai(txt_jyusho2.Text, 1) + ",\r\n" +
                sql_atai(txt_tel1.Text.Replace(" ", ""), 1) + ",\r\n" +
                sql_atai(txt_tel2.Text.Replace(" ", ""), 1) + ",\r\n" +
                sql_atai(txt_tel3.Text.Replace(" ", ""), 1) + ",\r\n" +
                sql_atai(txt_fax.Text.Replace(" ", ""), 1) + ",\r\n" +
                sql_atai(txt_mobile.Text.Replace(" ", ""), 1) + ",\r\n" +
                sql_atai(txt_ip_tel.Text.Replace(" ", ""), 1) + ",\r\n" +
                sql_atai(txt_email_1.Text, 1) + ",\r\n" +
                sql_atai(txt_email_2.Text, 1) + ",\r\n" +
                sql_atai(txt_url.Text, 1) + ",\r\n"+
                sql_atai(pict_file_name, 1) + ",\r\n" +
                sql_atai(tegakimemo1_file_name, 1) + ",\r\n" +
                sql_atai(tegakimemo2_file_name, 1) + ",\r\n" +
                sql_atai(tegakimemo3_file_name, 1) + ",\r\n" +
                sql_atai(gazoutemp1_file_name, 1) + ",\r\n" +
                sql_atai(gazoutemp2_file_name, 1) + ",\r\n" +
                sql_atai(gazoutemp3_file_name, 1) + ",\r\n" +
                sql_atai(pdf1_file_name, 1) + ",\r\n" +
                sql_atai(pdf2_file_name, 1) + ",\r\n" +
                sql_atai(pdf3_file_name, 1) + "\r\n" +
                ")\r\n";

                //SQL実行
                cmd.ExecuteNonQuery();
                // The INSERT text above removes spaces from the postcode and from every phone and
                // fax field. It also removes 年, 月 and 日 from the date text and trims it before
                // passing it with mode 3. The commit is reached only when the single statement has
                // succeeded.
                sqlTran.Commit();

                result = true;
            }
            catch (Exception ex)
            {
                // BeginTransaction is called before the try block, so the rollback always has a
                // transaction to undo.
                sqlTran.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                result = false;
            }
            finally
            {
                sqlConnection.Close();
            }

            return result;
        }

        /// <summary>
        /// Overwrites every column of the m_kokyaku row whose id equals txt_id, using the same
        /// conversions and derived names as insert_kokyaku_db. The id itself is never changed. If
        /// no row has that id, the UPDATE changes nothing and the method still commits and returns
        /// true.
        /// </summary>
        private bool update_kokyaku_db()
        {
            bool result = false;

            SqlCeConnection sqlConnection = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            sqlConnection.Open();

            SqlCeTransaction sqlTran = sqlConnection.BeginTransaction();
            SqlCeCommand cmd = sqlConnection.CreateCommand();
            cmd.Transaction = sqlTran;
            try
            {
                //SQL作成
                //性別変換
                string sex = "";
                // The mapping matches the insert, so combo text that matches neither value clears
                // the stored sex.
                switch (cmb_sex.Text)
                {
                    case "男性":
                        sex = "1";
                        break;
                    case "女性":
                        sex = "2";
                        break;
                    default:
                        sex = "";
                        break;
                }

                //カスタマイズ分
                string pict_file_name = "";
                if (String.IsNullOrEmpty(txt_filename.Text))
                {
                    pict_file_name = "";
                }
                else
                {
                    // The names are rebuilt on every update. An emptied path box clears the stored
                    // name, and a new file with another extension replaces the old name.
                    pict_file_name = txt_id.Text + Path.GetExtension(txt_filename.Text);
                }

                //カスタマイズ分
                string tegakimemo1_file_name = "";
                if (String.IsNullOrEmpty(txt_tegaki_file_name_1.Text))
                {
                    tegakimemo1_file_name = "";
                }
                else
                {
                    tegakimemo1_file_name = txt_id.Text + "_1.bmp";
                }

                //カスタマイズ分
                string tegakimemo2_file_name = "";
                if (String.IsNullOrEmpty(txt_tegaki_file_name_2.Text))
                {
                    tegakimemo2_file_name = "";
                }
                else
                {
                    tegakimemo2_file_name = txt_id.Text + "_2.bmp";
                }

                //カスタマイズ分
                string tegakimemo3_file_name = "";
                if (String.IsNullOrEmpty(txt_tegaki_file_name_3.Text))
                {
                    tegakimemo3_file_name = "";
                }
                else
                {
                    tegakimemo3_file_name = txt_id.Text + "_3.bmp";
                }

                //カスタマイズ分
                string gazoutemp1_file_name = "";
                if (String.IsNullOrEmpty(txt_file_name_1.Text))
                {
                    gazoutemp1_file_name = "";
                }
                else
                {
                    gazoutemp1_file_name = txt_id.Text + "_1" + Path.GetExtension(txt_file_name_1.Text);
                }

                //カスタマイズ分
                string gazoutemp2_file_name = "";
                if (String.IsNullOrEmpty(txt_file_name_2.Text))
                {
                    gazoutemp2_file_name = "";
                }
                else
                {
                    gazoutemp2_file_name = txt_id.Text + "_2" + Path.GetExtension(txt_file_name_2.Text);
                }

                //カスタマイズ分
                string gazoutemp3_file_name = "";
                if (String.IsNullOrEmpty(txt_file_name_3.Text))
                {
                    gazoutemp3_file_name = "";
                }
                else
                {
                    gazoutemp3_file_name = txt_id.Text + "_3" + Path.GetExtension(txt_file_name_3.Text);
                }

                //カスタマイズ分
                string pdf1_file_name = "";
                if (String.IsNullOrEmpty(txt_pdf_file_name_1.Text))
                {
                    pdf1_file_name = "";
                }
                else
                {
                    pdf1_file_name = txt_id.Text + "_1" + Path.GetExtension(txt_pdf_file_name_1.Text);
                }

                //カスタマイズ分
                string pdf2_file_name = "";
                if (String.IsNullOrEmpty(txt_pdf_file_name_2.Text))
                {
                    pdf2_file_name = "";
                }
                else
                {
                    pdf2_file_name = txt_id.Text + "_2" + Path.GetExtension(txt_pdf_file_name_2.Text);
                }

                //カスタマイズ分
                string pdf3_file_name = "";
                if (String.IsNullOrEmpty(txt_pdf_file_name_3.Text))
                {
                    pdf3_file_name = "";
                }
                else
                {
                    pdf3_file_name = txt_id.Text + "_3" + Path.GetExtension(txt_pdf_file_name_3.Text);
                }

                // SQL文作成
                cmd.CommandText = "UPDATE m_kokyaku SET\r\n" +
                "name = " + sql_atai(txt_name.Text, 1) + ",\r\n" +
                "name_kana = " + sql_atai(txt_name_kana.Text, 1) + ",\r\n" +
                "s_date = " + sql_atai(txt_s_date.Text.Replace("年", "").Replace("月", "").Replace("日", "").Trim(), 3) + ",\r\n" +
                "sex = " + sql_atai(sex, 1) + ",\r\n" +
                "corp_name = " + sql_atai(txt_corp_name.Text, 1) + ",\r\n" +
                "corp_name_kana = " + sql_atai(txt_corp_kana.Text, 1) + ",\r\n" +
                "busyo = " + sql_atai(cmb_busyo.Text, 1) + ",\r\n" +
                "yakusyoku = " + sql_atai(cmb_yakusyoku.Text, 1) + ",\r\n" +
                "renrakusaki = " + sql_atai(cmb_renrakusaki.Text, 1) + ",\r\n" +
                "renraku_houhou = " + sql_atai(cmb_renraku_houhou.Text, 1) + ",\r\n" +
                "biko = " + sql_atai(txt_biko.Text, 1) + ",\r\n" +
                "yubin_no = " + sql_atai(txt_yubin.Text.Replace(" ", ""), 1) + ",\r\n" +
                "jyusho1 = " + sql_atai(txt_jyusho1.Text, 1) + ",\r\n" +
                "jyusho2 = " + sql_atai(txt_jyusho2.Text, 1) + ",\r\n" +
                "tel1 = " + sql_atai(txt_tel1.Text.Replace(" ", ""), 1) + ",\r\n" +
                "tel2 = " + sql_atai(txt_tel2.Text.Replace(" ", ""), 1) + ",\r\n" +
                "tel3 = " + sql_atai(txt_tel3.Text.Replace(" ", ""), 1) + ",\r\n" +
                "fax = " + sql_atai(txt_fax.Text.Replace(" ", ""), 1) + ",\r\n" +
                "mobile = " + sql_atai(txt_mobile.Text.Replace(" ", ""), 1) + ",\r\n" +
                "ip_tel = " + sql_atai(txt_ip_tel.Text.Replace(" ", ""), 1) + ",\r\n" +
                "email = " + sql_atai(txt_email_1.Text, 1) + ",\r\n" +
                "email2 = " + sql_atai(txt_email_2.Text, 1) + ",\r\n" +
                "url = " + sql_atai(txt_url.Text, 1) + ",\r\n" +
                "pict_file = " + sql_atai(pict_file_name, 1) + ",\r\n" +
                "tegakimemo1 = " + sql_atai(tegakimemo1_file_name, 1) + ",\r\n" +
                "tegakimemo2 = " + sql_atai(tegakimemo2_file_name, 1) + ",\r\n" +
                "tegakimemo3 = " + sql_atai(tegakimemo3_file_name, 1) + ",\r\n" +
                "gazoutemp1 = " + sql_atai(gazoutemp1_file_name, 1) + ",\r\n" +
                "gazoutemp2 = " + sql_atai(gazoutemp2_file_name, 1) + ",\r\n" +
                "gazoutemp3 = " + sql_atai(gazoutemp3_file_name, 1) + ",\r\n" +
                "pdf1 = " + sql_atai(pdf1_file_name, 1) + ",\r\n" +
                "pdf2 = " + sql_atai(pdf2_file_name, 1) + ",\r\n" +
                "pdf3 = " + sql_atai(pdf3_file_name, 1) + "\r\n" +
                "WHERE id = " + sql_atai(txt_id.Text, 2) + "\r\n";

                //SQL実行
                cmd.ExecuteNonQuery();
                // Commits the single UPDATE. If it fails, the rollback in the catch leaves the row
                // as it was.
                sqlTran.Commit();

                result = true;
            }
            catch (Exception ex)
            {
                sqlTran.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                result = false;
            }
            finally
            {
                sqlConnection.Close();
            }

            return result;
        }


        /// <summary>
        /// Deletes the m_kokyaku row whose id equals txt_id inside a local transaction. When no row
        /// matches, it still commits and returns true. taiou_rireki rows are not touched here.
        /// </summary>
        private bool delete_kokyaku_db()
        {
            bool result = false;

            SqlCeConnection sqlConnection = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            sqlConnection.Open();

            SqlCeTransaction sqlTran = sqlConnection.BeginTransaction();
            SqlCeCommand cmd = sqlConnection.CreateCommand();
            cmd.Transaction = sqlTran;

            try
            {
                // SQL文作成
                cmd.CommandText = "DELETE FROM m_kokyaku WHERE id = " + sql_atai(txt_id.Text, 2);

                //SQL実行
                cmd.ExecuteNonQuery();
                sqlTran.Commit();

                result = true;
            }
            catch (Exception ex)
            {
                sqlTran.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                result = false;
            }
            finally
            {
                sqlConnection.Close();
            }

            return result;
        }

        //対応履歴
        //該当する対応履歴の件数を取得する
        private int exist_check_taiou_rireki_for_DB(string id,string taiou_bi)
        {
            // Counts taiou_rireki rows that match both id and taiou_bi, and returns -1 after an
            // error. Both values go through sql_atai with mode 1.
            int result = -1;

            SqlCeConnection sqlConnection = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            sqlConnection.Open();

            try
            {
                //SQL文作成
                string sql = "SELECT id FROM taiou_rireki WHERE id = " + sql_atai(id, 1) + " AND taiou_bi = " + sql_atai(taiou_bi, 1);

                //SQLアダプタ作成
                DataSet ds = new DataSet();
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(sql, sqlConnection))
                {
                    adapter.Fill(ds);
                    adapter.Dispose();
                }

                // A row count is returned, so a pair that does not exist gives 0.
                result = ds.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = -1;
            }
            finally
            {
                sqlConnection.Close();
            }

            return result;
        }

        // 対応履歴登録
        private bool insert_taiou_rireki_db(string id, string taiou_bi, string kenmei, string naiyou, string sts)
        {
            // Inserts one taiou_rireki row from id, taiou_bi, kenmei, naiyou and sts, with sts
            // going into the status column. The id goes through sql_atai with mode 2 and the other
            // four with mode 1.
            bool result = false;

            SqlCeConnection sqlConnection = new SqlCeConnection(Hikari_FAX_Denwa_CTI_Client.Properties.Settings.Default.App_Data);
            sqlConnection.Open();

            SqlCeTransaction sqlTran = sqlConnection.BeginTransaction();
            SqlCeCommand cmd = sqlConnection.CreateCommand();
            cmd.Transaction = sqlTran;
            try
            {
                // SQL文作成
                cmd.CommandText = "INSERT taiou_rireki (\r\n"+
                "id,\r\n" +
                "taiou_bi,\r\n" +
                "kenmei,\r\n" +
                "naiyou,\r\n" +
                "status\r\n" +
                ") VALUES (\r\n" +
                sql_atai(id, 2) + ",\r\n" +
                sql_atai(taiou_bi, 1) + ",\r\n" +
                sql_atai(kenmei, 1) + ",\r\n" +
                sql_atai(naiyou, 1) + ",\r\n" +
                sql_atai(sts, 1) + "\r\n" +
                ")\r\n";

                //SQL実行
                cmd.ExecuteNonQuery();
                // Commits only after the INSERT has run. Any failure is rolled back, shown, and
                // reported as false.
                sqlTran.Commit();

                result = true;
            }
            catch (Exception ex)
            {
                sqlTran.Rollback();
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                result = false;
            }
            finally
            {
                sqlConnection.Close();
            }

            return result;
        }
    }
}
