/*
 * Copies data between the local SQL Server Compact database named by the App_Data setting and a
 * server database reached through CtiServerDB, and writes form edits back to that server. The
 * three copy methods each query one server table, then delete the matching local rows and reinsert
 * the server rows inside a single local transaction, so a failure leaves the local table as it
 * was. server_douki_callback rebuilds the form from the local tables and switches it into editing
 * mode. The remaining methods build INSERT, UPDATE or DELETE text from form fields or arguments
 * and run it on the server. Each opens its own CtiServerDB, shows any exception in a message box
 * and returns false. Literal values in the SQL text go through sql_atai, with a mode number chosen
 * per column.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Windows.Forms;

namespace Hikari_FAX_Denwa_CTI_Popup_Client
{
    public partial class PopMain
    {
        #region オリジナル関数

        /// <summary>
        /// 対応履歴をサーバーDBから現在のDBにコピーする
        /// </summary>
        /// <returns>正常時true、異常時false</returns>
        private bool One_CopyData_taiou_rireki_from_Server_to_CurrentDB()
        {
            // 戻り値
            bool bl = false;

            // The local connection is opened and the transaction begun before the try block, so an
            // exception while opening reaches the caller instead of the rollback and message box
            // below.
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            // The DELETE and every INSERT below run on cm inside this one transaction. The commit
            // makes them take effect together, and the rollback in the catch discards all of them,
            // so a failure midway keeps the previous local rows for this id.
            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cm = cn.CreateCommand();
            cm.Transaction = tran;

            try {
                // SELECT文作成
                string sql = "SELECT * FROM taiou_rireki WHERE id = " + sql_atai(txt_id.Text , 2);
                // データベースに接続
                CtiServerDB sdb = new CtiServerDB();
                // A null proxy means no server connection was made. The local table is then left
                // untouched, but the empty transaction is still committed and the method returns
                // true.
                if ( sdb.proxy != null ) {
                    // SELECT文を実行
                    DataTable dt;
                    // The server is read before anything local is deleted, so a failed query
                    // throws into the catch while the local rows are still intact.
                    try {
                        dt = sdb.query(sql);
                    } finally {
                        // The finally closes the server connection whether or not the query
                        // succeeded, and it closes it before any local write starts.
                        sdb.close();
                    }

                    // Existing local rows for the id are removed first, so the copy replaces the
                    // local rows rather than merging with them. If the server returned no rows,
                    // the local table ends up with none for this id.
                    cm.CommandText = "DELETE FROM taiou_rireki WHERE id = " + sql_atai(txt_id.Text , 2);
                    cm.ExecuteNonQuery();

                    // 検索レコードが存在すればデータベース更新
                    if ( dt.Rows.Count > 0 ) {
                        SqlCeParameter spw = null;
                        // The @rownum parameter is added once, before the loop, and only its value
                        // changes per row; adding it inside the loop would put another parameter
                        // of the same name on the reused command. It is added after the DELETE has
                        // already run, so that statement carried no parameters.
                        spw = new SqlCeParameter("@rownum",SqlDbType.VarBinary,8);
                        cm.Parameters.Add(spw);

                        // Each server row becomes one INSERT whose text is rebuilt on every
                        // iteration. All five text columns, id included, use mode 1 of sql_atai.
                        // ToString turns a DBNull value into an empty string before it is
                        // formatted.
                        for ( int i=0; i<dt.Rows.Count; i++ ) {
                            cm.CommandText = "INSERT taiou_rireki (\r\n"+
                                             "id,\r\n"+
                                             "taiou_bi,\r\n"+
                                             "kenmei,\r\n"+
                                             "naiyou,\r\n"+
                                             "status,\r\n"+
                                             "rownum\r\n"+
                                             ") VALUES ("+sql_atai(dt.Rows[i]["id"].ToString()       ,1)+",\r\n"+
                                                        sql_atai(dt.Rows[i]["taiou_bi"].ToString()   ,1)+",\r\n"+
                                                        sql_atai(dt.Rows[i]["kenmei"].ToString()     ,1)+",\r\n"+
                                                        sql_atai(dt.Rows[i]["naiyou"].ToString()     ,1)+",\r\n"+
                                                        sql_atai(dt.Rows[i]["status"].ToString()     ,1)+",\r\n"+
                                                        "@rownum\r\n"+
                                                        ")\r\n";
                            // The server's rowver value goes into the local rownum column as an
                            // 8-byte binary parameter instead of through sql_atai like the other
                            // columns; the parameter keeps the same name each time, so the INSERT
                            // text can refer to it on every row.
                            cm.Parameters["@rownum"].Value = dt.Rows[i]["rowver"];

                            // データベース更新
                            cm.ExecuteNonQuery();
                        }
                    }
                }

                // コミットする
                tran.Commit();

                // 戻り値
                bl = true;
            } catch (Exception exp) {
                // Rolling back undoes the local DELETE and any INSERTs already executed. The
                // exception message is shown to the user and the method reports false.
                tran.Rollback();
                Logs_MessageBox.Show(exp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // 戻り値
                bl = false;
            } finally {
                // Closes the local connection on both the success and failure paths, after the
                // transaction has been committed or rolled back.
                if ( cn != null ) {
                    cn.Close();
                }
            }

            // 戻り値
            return bl;
        }

        /// <summary>
        /// 状態マスタをコピーする
        /// </summary>
        /// <returns></returns>
        private bool One_CopyData_status_from_Server_to_CurrentDB()
        {
            // 戻り値
            bool bl = false;

            // Same connection and transaction pattern as the history copy above, but the whole
            // m_status table is replaced, not only the rows for one id.
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cm = cn.CreateCommand();
            cm.Transaction = tran;

            try {
                // SELECT文作成
                string sql = "SELECT * FROM m_status";
                // データベースに接続
                CtiServerDB sdb = new CtiServerDB();
                // Without a server connection the local status table is left as it is, and the
                // method still commits and returns true.
                if ( sdb.proxy != null ) {
                    // SELECT文を実行
                    DataTable dt = sdb.query(sql);
                    // The server connection is closed right after the query, before any local
                    // write.
                    sdb.close();

                    // Every local status row is deleted, so after the commit the local table holds
                    // exactly the server's rows. An empty server result leaves it empty.
                    cm.CommandText = "DELETE FROM m_status";
                    cm.ExecuteNonQuery();

                    // 検索レコードが存在すればデータベース更新
                    if ( dt.Rows.Count > 0 ) {
                        // Here id is formatted with mode 2 and status with mode 1 of sql_atai;
                        // each server row produces one INSERT on the shared transaction.
                        for ( int i=0; i<dt.Rows.Count; i++ ) {
                            cm.CommandText = "INSERT m_status (\r\n"+
                                             "id,\r\n"+
                                             "status\r\n"+
                                             ") VALUES ("+sql_atai(dt.Rows[i]["id"].ToString()       ,2)+",\r\n"+
                                                        sql_atai(dt.Rows[i]["status"].ToString()     ,1)+"\r\n"+
                                                        ")\r\n";

                            // データベース更新
                            cm.ExecuteNonQuery();
                        }
                    }
                }

                // コミットする
                tran.Commit();

                // 戻り値
                bl = true;
            } catch (Exception exp) {
                // A failure in any INSERT rolls back the DELETE too, so the earlier local status
                // rows survive.
                tran.Rollback();
                Logs_MessageBox.Show(exp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // 戻り値
                bl = false;
            } finally {
                if ( cn != null ) {
                    cn.Close();
                }
            }

            // 戻り値
            return bl;
        }

        /// <summary>
        /// FAX履歴をコピーする
        /// </summary>
        /// <returns></returns>
        private bool One_CopyData_faxRireki_from_Server_to_CurrentDB( ref string[] fax_ids )
        {
            // 戻り値
            bool bl = false;

            // Replaces the local FAX history for the id in txt_id and, through the ref argument,
            // hands back a relative TIFF path for each server row.
            SqlCeConnection cn = new SqlCeConnection(Properties.Settings.Default.App_Data);
            cn.Open();
            SqlCeTransaction tran = cn.BeginTransaction();
            SqlCeCommand cm = cn.CreateCommand();
            cm.Transaction = tran;

            try {
                // SELECT文作成
                string sql = "SELECT * FROM fax_rireki WHERE id = " + sql_atai(txt_id.Text , 2);
                // データベースに接続
                CtiServerDB sdb = new CtiServerDB();
                // Without a server connection nothing local changes, fax_ids keeps the caller's
                // array, and the method returns true.
                if ( sdb.proxy != null ) {
                    // SELECT文を実行
                    DataTable dt = sdb.query(sql);
                    sdb.close();

                    // The local rows for the id are deleted only after the server query has
                    // succeeded and its connection is closed.
                    cm.CommandText = "DELETE FROM fax_rireki WHERE id = " + sql_atai(txt_id.Text , 2);
                    cm.ExecuteNonQuery();

                    // 検索レコードが存在すればデータベース更新
                    if ( dt.Rows.Count > 0 ) {
                        //サーバから受け取ったファイル名の配列数を確保する
                        fax_ids = new string[dt.Rows.Count];
                        // A new array sized to the server row count replaces the caller's array
                        // only when rows exist; with zero rows the caller keeps whatever it passed
                        // in. Array.Initialize only runs constructors of value-type elements, so
                        // the string slots stay null until the loop fills each one. If a later
                        // INSERT fails, the caller still receives this new, possibly partly filled
                        // array while the method returns false.
                        fax_ids.Initialize();
                        for ( int i=0; i<dt.Rows.Count; i++ ) {
                            // A kbn of "1" selects the Inbox folder, and any other value, empty
                            // included, selects SentItems. For example, kbn "1" with fax_id "123"
                            // gives "\Inbox\123.tiff", and kbn "2" gives "\SentItems\123.tiff".
                            // Index i keeps each path aligned with its server row.
                            if(dt.Rows[i]["kbn"].ToString()=="1"){
                                fax_ids.SetValue("\\Inbox\\" + dt.Rows[i]["fax_id"].ToString() + ".tiff",i);
                            }else{
                                fax_ids.SetValue("\\SentItems\\" + dt.Rows[i]["fax_id"].ToString() + ".tiff",i);
                            }

                            // Pages and Size use mode 2 of sql_atai, while every other column, id
                            // included, uses mode 1. Values are turned into text with ToString
                            // first, so their text form follows the server column types returned
                            // in the DataTable.
                            cm.CommandText = "INSERT fax_rireki (\r\n"+
                                             "id,\r\n"+
                                             "fax_bi,\r\n"+
                                             "kbn,\r\n"+
                                             "kenmei,\r\n"+
                                             "fax_id,\r\n"+
                                             "SX_FAX_No,\r\n"+
                                             "RX_FAX_No,\r\n"+
                                             "Pages,\r\n"+
                                             "Size,\r\n"+
                                             "DeviceName,\r\n"+
                                             "TransmissionStart,\r\n"+
                                             "TransmissionEnd\r\n"+
                                             ") VALUES (\r\n"+
                                             sql_atai(dt.Rows[i]["id"].ToString()            ,1)+",\r\n"+
                                             sql_atai(dt.Rows[i]["fax_bi"].ToString()        ,1)+",\r\n"+
                                             sql_atai(dt.Rows[i]["kbn"].ToString()           ,1)+",\r\n"+
                                             sql_atai(dt.Rows[i]["kenmei"].ToString()        ,1)+",\r\n"+
                                             sql_atai(dt.Rows[i]["fax_id"].ToString()        ,1)+",\r\n"+
                                             sql_atai(dt.Rows[i]["SX_FAX_No"].ToString()     ,1)+",\r\n"+
                                             sql_atai(dt.Rows[i]["RX_FAX_No"].ToString()     ,1)+",\r\n"+
                                             sql_atai(dt.Rows[i]["Pages"].ToString()         ,2)+",\r\n"+
                                             sql_atai(dt.Rows[i]["Size"].ToString()          ,2)+",\r\n"+
                                             sql_atai(dt.Rows[i]["DeviceName"].ToString()    ,1)+",\r\n"+
                                             sql_atai(dt.Rows[i]["TransmissionStart"].ToString()   ,1)+",\r\n"+
                                             sql_atai(dt.Rows[i]["TransmissionEnd"].ToString()     ,1)+"\r\n"+
                                             ")\r\n";

                            // データベース更新
                            cm.ExecuteNonQuery();
                        }
                    }
                }

                // コミットする
                tran.Commit();

                // 戻り値
                bl = true;
            } catch (Exception exp) {
                // The rollback keeps the previous local FAX rows for the id, but fax_ids may
                // already hold the new array.
                tran.Rollback();
                Logs_MessageBox.Show(exp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // 戻り値
                bl = false;
            } finally {
                if ( cn != null ) {
                    cn.Close();
                }
            }

            // 戻り値
            return bl;
        }

        #endregion // オリジナル関数

        #region DB同期IPC関数

        /// <summary>
        /// Rebuilds the form from the local database for the number in the Caller_ID setting. It
        /// clears the screen, looks up the id, keeps its rowver in old_rowver, then loads the
        /// customer, the picture and the three histories in that order. A loader returning false
        /// stops the sequence, and the button visibility below is then left as it was.
        /// </summary>
        public void server_douki_callback() {
            try {
                // カーソルを砂時計にする。
                Cursor.Current = Cursors.WaitCursor;

                // 画面を初期値にする
                if ( Init_Gamen() == false ) {
                    // Every early return restores the default cursor itself, because nothing else
                    // resets the wait cursor set above on these paths.
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // 固有ＩＤを探す
                string id = get_id_from_tel_no(Properties.Settings.Default.Caller_ID);

                // RowVerを探しておく
                old_rowver = get_rowver_for_koyaku_db(id);

                // 現在の顧客DBから顧客情報を取り出して画面に表示する
                if ( select_kokyaku_from_DB(id) == false ) {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                // 写真を読み込む
                if ( load_picture() == false ) {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                // 現在の対応履歴DBから対応履歴を取り出して一覧に表示する
                if ( select_taiou_rireki_from_DB(id, false) == false ) {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                // 現在のメール履歴DBからメール履歴を取り出して一覧に表示する
                if ( select_taiou_rireki_mail_from_DB(id) == false ) {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                // 現在のFAX履歴DBからFAX送受信履歴を取り出して一覧に表示する
                if ( select_taiou_rireki_fax_from_DB(id) == false ) {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // 削除行バッファー配列
                del_list = new ArrayList();

                // Reached only when every load succeeded, right after del_list is replaced with an
                // empty list. The message label and sync button are hidden, and the input button
                // plus the insert and delete buttons of the three tegaki, temp and pdf slots are
                // shown.
                lbl_message.Visible = false;
                btn_douki.Visible = false;
                btn_input.Visible = true;
                btn_tegaki_insert_1.Visible = true;
                btn_tegaki_insert_2.Visible = true;
                btn_tegaki_insert_3.Visible = true;
                btn_tegaki_delete_1.Visible = true;
                btn_tegaki_delete_2.Visible = true;
                btn_tegaki_delete_3.Visible = true;
                btn_temp_insert_1.Visible = true;
                btn_temp_insert_2.Visible = true;
                btn_temp_insert_3.Visible = true;
                btn_temp_delete_1.Visible = true;
                btn_temp_delete_2.Visible = true;
                btn_temp_delete_3.Visible = true;
                btn_pdf_insert_1.Visible = true;
                btn_pdf_insert_2.Visible = true;
                btn_pdf_insert_3.Visible = true;
                btn_pdf_delete_1.Visible = true;
                btn_pdf_delete_2.Visible = true;
                btn_pdf_delete_3.Visible = true;

                // カーソルを元に戻す。
                Cursor.Current = Cursors.Default;
                return;
            } catch (Exception exp) {
                // Any exception from the loaders is shown and swallowed. Because the visibility
                // block was not reached, the buttons keep their earlier state.
                Logs_MessageBox.Show(exp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // カーソルを元に戻す。
                Cursor.Current = Cursors.Default;
                return;
            }
        }

        //*************************************************************
        // 新規顧客をサーバＤＢにインサートする
        //*************************************************************
        private bool insert_kokyaku_db_for_server()
        {
            // 戻り値
            bool bl = false;

            // Builds one INSERT for m_kokyaku from the form and runs it on the server. It returns
            // true only when a server connection was made and the statement did not throw.
            try {
                // 性別コード
                string sex_code = "";
                // The combo text maps to a stored code: "男性" gives "1", "女性" gives "2", and any
                // other text, empty included, stores an empty string.
                switch ( cmb_sex.Text ) {
                    case "男性":
                        sex_code = "1";
                        break;
                    case "女性":
                        sex_code = "2";
                        break;
                    default:
                        sex_code = "";
                        break;
                }

                // 最終写真ファイル
                string pict = "";
                // Stored file names come from txt_id, and only the extension of the chosen file is
                // kept. For example, id "100" with "C:\photos\face.jpg" stores "100.jpg". An empty
                // text box stores an empty string.
                if ( String.IsNullOrEmpty(txt_filename.Text) ) {
                    pict = "";
                } else {
                    pict = txt_id.Text + Path.GetExtension(txt_filename.Text);
                }

                // メモ書きファイル
                string tegakimemo1 = "";
                if ( String.IsNullOrEmpty(txt_tegaki_file_name_1.Text) ) {
                    tegakimemo1 = "";
                } else {
                    // Memo images always get a .bmp name whatever the chosen file's extension, for
                    // example "100_1.bmp" for slot 1.
                    tegakimemo1 = txt_id.Text + "_1.bmp";
                }
                string tegakimemo2 = "";
                if ( String.IsNullOrEmpty(txt_tegaki_file_name_2.Text) ) {
                    tegakimemo2 = "";
                } else {
                    tegakimemo2 = txt_id.Text + "_2.bmp";
                }
                string tegakimemo3 = "";
                if ( String.IsNullOrEmpty(txt_tegaki_file_name_3.Text) ) {
                    tegakimemo3 = "";
                } else {
                    tegakimemo3 = txt_id.Text + "_3.bmp";
                }

                // 画像TEMPファイル
                string gazoutemp1 = "";
                // Temp images keep the slot number and the original extension, for example slot 2
                // with "scan.png" stores "100_2.png".
                if ( String.IsNullOrEmpty(txt_file_name_1.Text) ) {
                    gazoutemp1 = "";
                } else {
                    gazoutemp1 = txt_id.Text + "_1" + Path.GetExtension(txt_file_name_1.Text);
                }
                string gazoutemp2 = "";
                if ( String.IsNullOrEmpty(txt_file_name_2.Text) ) {
                    gazoutemp2 = "";
                } else {
                    gazoutemp2 = txt_id.Text + "_2" + Path.GetExtension(txt_file_name_2.Text);
                }
                string gazoutemp3 = "";
                if ( String.IsNullOrEmpty(txt_file_name_3.Text) ) {
                    gazoutemp3 = "";
                } else {
                    gazoutemp3 = txt_id.Text + "_3" + Path.GetExtension(txt_file_name_3.Text);
                }

                // PDF
                string pdf1 = "";
                // PDF names use the same id, slot suffix and original extension rule as the temp
                // images above.
                if ( String.IsNullOrEmpty(txt_pdf_file_name_1.Text) ) {
                    pdf1 = "";
                } else {
                    pdf1 = txt_id.Text + "_1" + Path.GetExtension(txt_pdf_file_name_1.Text);
                }
                string pdf2 = "";
                if ( String.IsNullOrEmpty(txt_pdf_file_name_2.Text) ) {
                    pdf2 = "";
                } else {
                    pdf2 = txt_id.Text + "_2" + Path.GetExtension(txt_pdf_file_name_2.Text);
                }
                string pdf3 = "";
                if ( String.IsNullOrEmpty(txt_pdf_file_name_3.Text) ) {
                    pdf3 = "";
                } else {
                    pdf3 = txt_id.Text + "_3" + Path.GetExtension(txt_pdf_file_name_3.Text);
                }

                // SQL文作成
                string sql = "INSERT m_kokyaku (\r\n"+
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
                             "fax,\r\n"+
                             "mobile,\r\n"+
                             "ip_tel,\r\n"+
                             "email,\r\n"+
                             "email2,\r\n"+
                             "url,\r\n"+
                             "pict_file,\r\n"+
                             "tegakimemo1,\r\n"+
                             "tegakimemo2,\r\n"+
                             "tegakimemo3,\r\n"+
                             "gazoutemp1,\r\n"+
                             "gazoutemp2,\r\n"+
                             "gazoutemp3,\r\n"+
                             "pdf1,\r\n"+
                             "pdf2,\r\n"+
                             "pdf3\r\n"+
                             ") VALUES ("+sql_atai(txt_id.Text                         , 2) +",\r\n"+
                                        sql_atai(txt_name.Text                       , 1) +",\r\n"+
                                        sql_atai(txt_name_kana.Text                  , 1) +",\r\n"+
                                        sql_atai(txt_s_date.Text.Replace("年","").Replace("月","").Replace("日","").Trim()           , 3)+",\r\n"+
                                        sql_atai(sex_code                            , 1) +",\r\n"+
                                        sql_atai(txt_corp_name.Text                  , 1) +",\r\n"+
                                        sql_atai(txt_corp_kana.Text                  , 1) +",\r\n"+
                                        sql_atai(cmb_busyo.Text                      , 1) +",\r\n"+
                                        sql_atai(cmb_yakusyoku.Text                  , 1) +",\r\n"+
                                        sql_atai(cmb_renrakusaki.Text                , 1) +",\r\n"+
                                        sql_atai(cmb_renraku_houhou.Text             , 1) +",\r\n"+
                                        sql_atai(txt_biko.Text                       , 1) +",\r\n"+
                                        sql_atai(txt_yubin.Text.Replace(" ","")      , 1) +",\r\n"+
                                        sql_atai(txt_jyusho1.Text                    , 1) +",\r\n"+
                                        sql_atai(txt_jyusho2.Text                    , 1) +",\r\n"+
                                        sql_atai(txt_tel1.Text.Replace(" ","")       , 1) +",\r\n"+
                                        sql_atai(txt_tel2.Text.Replace(" ","")       , 1) +",\r\n"+
                                        sql_atai(txt_tel3.Text.Replace(" ","")       , 1) +",\r\n"+
                                        sql_atai(txt_fax.Text.Replace(" ","")        , 1) +",\r\n"+
                                        sql_atai(txt_mobile.Text.Replace(" ","")     , 1) +",\r\n"+
                                        sql_atai(txt_ip_tel.Text.Replace(" ","")     , 1) +",\r\n"+
                                        sql_atai(txt_email_1.Text                    , 1) +",\r\n"+
                                        sql_atai(txt_email_2.Text                    , 1) +",\r\n"+
                                        sql_atai(txt_url.Text                        , 1) +",\r\n"+
                                        sql_atai(pict                            , 1) +",\r\n"+
                                        sql_atai(tegakimemo1                     , 1) +",\r\n"+
                                        sql_atai(tegakimemo2                     , 1) +",\r\n"+
                                        sql_atai(tegakimemo3                     , 1) +",\r\n"+
                                        sql_atai(gazoutemp1                      , 1) +",\r\n"+
                                        sql_atai(gazoutemp2                      , 1) +",\r\n"+
                                        sql_atai(gazoutemp3                      , 1) +",\r\n"+
                                        sql_atai(pdf1                            , 1) +",\r\n"+
                                        sql_atai(pdf2                            , 1) +",\r\n"+
                                        sql_atai(pdf3                            , 1) +"\r\n"+
                                        ")\r\n";

                // データベースに接続
                CtiServerDB sdb = new CtiServerDB();
                // The INSERT text is built before connecting, so a failure while building it never
                // opens a server connection. The finally closes the connection even when the
                // INSERT throws, and the exception then reaches the catch below.
                if ( sdb.proxy != null ) {
                    // インサートを実行
                    try {
                        sdb.exec_nonquery(sql);
                    } finally {
                        sdb.close();
                    }

                    // 戻り値
                    bl = true;
                }
            } catch (Exception exp) {
                // The exception is only reported, so bl stays false.
                Logs_MessageBox.Show(exp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // 戻り値
            return bl;
        }

        //*************************************************************
        // 顧客情報をサーバＤＢにアップデートする
        //*************************************************************
        private bool update_kokyaku_db_for_server()
        {
            // 戻り値
            bool bl = false;

            // Derives the same sex code and stored file names as insert_kokyaku_db_for_server,
            // then rewrites every column except id on the server row whose id matches txt_id.
            try {
                // 性別コード
                string sex_code = "";
                switch ( cmb_sex.Text ) {
                    case "男性":
                        sex_code = "1";
                        break;
                    case "女性":
                        sex_code = "2";
                        break;
                    default:
                        sex_code = "";
                        break;
                }

                // 最終写真ファイル
                string pict = "";
                if ( String.IsNullOrEmpty(txt_filename.Text) ) {
                    pict = "";
                } else {
                    pict = txt_id.Text + Path.GetExtension(txt_filename.Text);
                }

                // メモ書きファイル
                string tegakimemo1 = "";
                if ( String.IsNullOrEmpty(txt_tegaki_file_name_1.Text) ) {
                    tegakimemo1 = "";
                } else {
                    tegakimemo1 = txt_id.Text + "_1.bmp";
                }
                string tegakimemo2 = "";
                if ( String.IsNullOrEmpty(txt_tegaki_file_name_2.Text) ) {
                    tegakimemo2 = "";
                } else {
                    tegakimemo2 = txt_id.Text + "_2.bmp";
                }
                string tegakimemo3 = "";
                if ( String.IsNullOrEmpty(txt_tegaki_file_name_3.Text) ) {
                    tegakimemo3 = "";
                } else {
                    tegakimemo3 = txt_id.Text + "_3.bmp";
                }

                // 画像TEMPファイル
                string gazoutemp1 = "";
                if ( String.IsNullOrEmpty(txt_file_name_1.Text) ) {
                    gazoutemp1 = "";
                } else {
                    gazoutemp1 = txt_id.Text + "_1" + Path.GetExtension(txt_file_name_1.Text);
                }
                string gazoutemp2 = "";
                if ( String.IsNullOrEmpty(txt_file_name_2.Text) ) {
                    gazoutemp2 = "";
                } else {
                    gazoutemp2 = txt_id.Text + "_2" + Path.GetExtension(txt_file_name_2.Text);
                }
                string gazoutemp3 = "";
                if ( String.IsNullOrEmpty(txt_file_name_3.Text) ) {
                    gazoutemp3 = "";
                } else {
                    gazoutemp3 = txt_id.Text + "_3" + Path.GetExtension(txt_file_name_3.Text);
                }

                // PDF
                string pdf1 = "";
                if ( String.IsNullOrEmpty(txt_pdf_file_name_1.Text) ) {
                    pdf1 = "";
                } else {
                    pdf1 = txt_id.Text + "_1" + Path.GetExtension(txt_pdf_file_name_1.Text);
                }
                string pdf2 = "";
                if ( String.IsNullOrEmpty(txt_pdf_file_name_2.Text) ) {
                    pdf2 = "";
                } else {
                    pdf2 = txt_id.Text + "_2" + Path.GetExtension(txt_pdf_file_name_2.Text);
                }
                string pdf3 = "";
                if ( String.IsNullOrEmpty(txt_pdf_file_name_3.Text) ) {
                    pdf3 = "";
                } else {
                    pdf3 = txt_id.Text + "_3" + Path.GetExtension(txt_pdf_file_name_3.Text);
                }

                // SQL文作成
                string sql = "UPDATE m_kokyaku SET\r\n"+
                             "name = "          + sql_atai(txt_name.Text                        , 1) +",\r\n"+
                             "name_kana = "     + sql_atai(txt_name_kana.Text                   , 1) +",\r\n"+
                             "s_date = "        + sql_atai(txt_s_date.Text.Replace("年","").Replace("月","").Replace("日","").Trim()            , 3) +",\r\n"+
                             "sex = "           + sql_atai(sex_code                             , 1) +",\r\n"+
                             "corp_name = "     + sql_atai(txt_corp_name.Text                   , 1) +",\r\n"+
                             "corp_name_kana = "+ sql_atai(txt_corp_kana.Text                   , 1) +",\r\n"+
                             "busyo = "         + sql_atai(cmb_busyo.Text                       , 1) +",\r\n"+
                             "yakusyoku = "     + sql_atai(cmb_yakusyoku.Text                   , 1) +",\r\n"+
                             "renrakusaki = "   + sql_atai(cmb_renrakusaki.Text                 , 1) +",\r\n"+
                             "renraku_houhou = "+ sql_atai(cmb_renraku_houhou.Text              , 1) +",\r\n"+
                             "biko = "          + sql_atai(txt_biko.Text                        , 1) +",\r\n"+
                             "yubin_no = "      + sql_atai(txt_yubin.Text.Replace(" ","")       , 1) +",\r\n"+
                             "jyusho1 = "       + sql_atai(txt_jyusho1.Text                     , 1) +",\r\n"+
                             "jyusho2 = "       + sql_atai(txt_jyusho2.Text                     , 1) +",\r\n"+
                             "tel1 = "          + sql_atai(txt_tel1.Text.Replace(" ","")        , 1) +",\r\n"+
                             "tel2 = "          + sql_atai(txt_tel2.Text.Replace(" ","")        , 1) +",\r\n"+
                             "tel3 = "          + sql_atai(txt_tel3.Text.Replace(" ","")        , 1) +",\r\n"+
                             "fax = "           + sql_atai(txt_fax.Text.Replace(" ","")         , 1) +",\r\n"+
                             "mobile = "        + sql_atai(txt_mobile.Text.Replace(" ","")      , 1) +",\r\n"+
                             "ip_tel = "        + sql_atai(txt_ip_tel.Text.Replace(" ","")      , 1) +",\r\n"+
                             "email = "         + sql_atai(txt_email_1.Text                     , 1) +",\r\n"+
                             "email2 = "        + sql_atai(txt_email_2.Text                     , 1) +",\r\n"+
                             "url = "           + sql_atai(txt_url.Text                         , 1) +",\r\n"+
                             "pict_file = "     + sql_atai(pict                             , 1) +",\r\n"+
                             "tegakimemo1 = "   + sql_atai(tegakimemo1                      , 1) +",\r\n"+
                             "tegakimemo2 = "   + sql_atai(tegakimemo2                      , 1) +",\r\n"+
                             "tegakimemo3 = "   + sql_atai(tegakimemo3                      , 1) +",\r\n"+
                             "gazoutemp1 = "    + sql_atai(gazoutemp1                       , 1) +",\r\n"+
                             "gazoutemp2 = "    + sql_atai(gazoutemp2                       , 1) +",\r\n"+
                             "gazoutemp3 = "    + sql_atai(gazoutemp3                       , 1) +",\r\n"+
                             "pdf1 = "          + sql_atai(pdf1                             , 1) +",\r\n"+
                             "pdf2 = "          + sql_atai(pdf2                             , 1) +",\r\n"+
                             "pdf3 = "          + sql_atai(pdf3                             , 1) +"\r\n"+
                             "WHERE id = "      + sql_atai(txt_id.Text                          , 2)+"\r\n";

                // データベースに接続
                CtiServerDB sdb = new CtiServerDB();
                // Without a server connection, nothing is sent and the method returns false.
                if ( sdb.proxy != null ) {
                    // アップデートを実行
                    int cnt;
                    try {
                        // bl becomes true whenever the statement runs without an exception, so an
                        // id that matches no server row still returns true.
                        cnt = sdb.exec_nonquery(sql);
                    } finally {
                        sdb.close();
                    }

                    // 戻り値
                    bl = true;
                }
            } catch (Exception exp) {
                Logs_MessageBox.Show(exp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // 戻り値
            return bl;
        }

        //*************************************************************
        // サーバＤＢの顧客を削除する
        //*************************************************************
        private bool delete_kokyaku_db_for_server()
        {
            // 戻り値
            bool bl = false;

            // Deletes the server customer row whose id matches txt_id. Only m_kokyaku is touched
            // here; the history tables have their own delete methods below.
            try {
                // DELETE文作成
                string sql = "DELETE FROM m_kokyaku WHERE id = " + sql_atai( txt_id.Text
                                                                             , 2);
                // データベースに接続
                CtiServerDB sdb = new CtiServerDB();
                // Returns true once the DELETE runs without an exception, even when no row had
                // that id, and false when no server connection was made.
                if ( sdb.proxy != null ) {
                    // デリートを実行
                    sdb.exec_nonquery(sql);
                    sdb.close();

                    // 戻り値
                    bl = true;
                }
            } catch (Exception exp) {
                Logs_MessageBox.Show(exp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // 戻り値
            return bl;
        }

        //*************************************************************
        // サーバＤＢの対応履歴にインサートする
        //*************************************************************
        private bool insert_taiou_rireki_db_for_server(string id               // ＩＤ
                                                     , string taiou_bi         // 対応日
                                                     , string kenmei           // 件名
                                                     , string naiyou           // 内容
                                                     , string sts              // 状態
                                                      )
        {
            // 戻り値
            bool bl = false;

            // Inserts one history row on the server. Unlike the local copy above, id is formatted
            // with mode 2 of sql_atai and no rownum value is supplied.
            try {
                // INSERT文作成
                string sql = "INSERT taiou_rireki (\r\n"+
                             "id,\r\n"+
                             "taiou_bi,\r\n"+
                             "kenmei,\r\n"+
                             "naiyou,\r\n"+
                             "status\r\n"+
                             ") VALUES (\r\n"+sql_atai(id      ,2)+",\r\n"+
                                        sql_atai(taiou_bi  ,1)+",\r\n"+
                                        sql_atai(kenmei    ,1)+",\r\n"+
                                        sql_atai(naiyou    ,1)+",\r\n"+
                                        sql_atai(sts       ,1)+"\r\n"+
                                        ")\r\n";

                // データベースに接続
                CtiServerDB sdb = new CtiServerDB();
                // Returns false when no server connection was made, and true once the INSERT has
                // run.
                if ( sdb.proxy != null ) {
                    // インサートを実行
                    sdb.exec_nonquery(sql);
                    sdb.close();

                    // 戻り値
                    bl = true;
                }
            } catch (Exception exp) {
                Logs_MessageBox.Show(exp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // 戻り値
            return bl;
        }

        //*************************************************************
        // サーバＤＢの対応履歴をアップデートする
        //*************************************************************
        private bool update_taiou_rireki_db_for_server(string id               // ＩＤ
                                                     , string taiou_bi         // 対応日
                                                     , string kenmei           // 件名
                                                     , string naiyou           // 内容
                                                     , string sts              // Status
                                                      )
        {
            // 戻り値
            bool bl = false;

            // The row is identified by the pair of id and taiou_bi, and taiou_bi itself is not
            // changed; only kenmei, naiyou and status are rewritten. If no row matches, nothing
            // changes and the method still returns true.
            try {
                // UPDATE文作成
                string sql = "UPDATE taiou_rireki SET\r\n"+
                             "kenmei = " + sql_atai(kenmei     , 1)+",\r\n"+
                             "naiyou = " + sql_atai(naiyou     , 1)+",\r\n"+
                             "status = " + sql_atai(sts        , 1)+"\r\n"+
                             "WHERE id = "       + sql_atai(id       , 2)+" AND taiou_bi = "+sql_atai(taiou_bi   , 1);

                // データベースに接続
                CtiServerDB sdb = new CtiServerDB();
                // Without a server connection, the statement is not sent and the method returns
                // false.
                if ( sdb.proxy != null ) {
                    // アップデートを実行
                    sdb.exec_nonquery(sql);
                    sdb.close();

                    // 戻り値
                    bl = true;
                }
            } catch (Exception exp) {
                Logs_MessageBox.Show(exp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // 戻り値
            return bl;
        }

        //*************************************************************
        // サーバＤＢの対応履歴を削除する
        //*************************************************************
        private bool delete_taiou_rireki_db_for_server(string id               // ＩＤ
                                                     , ArrayList dl = null             // 対応日リスト配列
                                                      )
        {
            // 戻り値
            bool bl = false;

            try {
                // A null list deletes every server history row for the id, while a list deletes
                // one row per taiou_bi entry. bl becomes true after either path even when no
                // server connection could be made, because the proxy checks here do not affect it.
                if ( dl == null ) {
                    // DELETE文作成
                    string sql = "DELETE FROM taiou_rireki WHERE id = " + sql_atai( id
                                                                                 , 2);
                    // データベースに接続
                    CtiServerDB sdb = new CtiServerDB();
                    if ( sdb.proxy != null ) {
                        // デリートを実行
                        sdb.exec_nonquery(sql);
                        sdb.close();
                    }
                } else {
                    // DELETE文作成
                    foreach ( string taiou_bi in dl ) {
                        // Each entry gets its own statement and its own server connection. Entries
                        // are cast to string by foreach, so a non-string element throws into the
                        // catch. Rows deleted before such a failure stay deleted on the server. An
                        // empty list runs nothing and returns true.
                        string sql = "DELETE FROM taiou_rireki WHERE id = " + sql_atai( id
                                                                                 , 2)+
                                                               " AND taiou_bi = "  + sql_atai( taiou_bi
                                                                                 , 1);

                        // データベースに接続
                        CtiServerDB sdb = new CtiServerDB();
                        if ( sdb.proxy != null ) {
                            // デリートを実行
                            sdb.exec_nonquery(sql);
                            sdb.close();
                        }
                    }
                }

                // 戻り値
                bl = true;
            } catch (Exception exp) {
                Logs_MessageBox.Show(exp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // 戻り値
            return bl;
        }

        //*************************************************************
        // サーバＤＢのメール履歴を削除する
        //*************************************************************
        private bool delete_mail_rireki_db_for_server(string id               // ＩＤ
                                                      )
        {
            // 戻り値
            bool bl = false;

            try {
                // DELETE文作成
                string sql = "DELETE FROM mail_rireki\r\n";
                // A null or empty id leaves out the WHERE clause, so the statement deletes every
                // row in the server's mail_rireki table, not just one customer's.
                if ( !String.IsNullOrEmpty(id) ) {
                    sql = sql + "WHERE id = " + sql_atai( id
                                                        , 2);
                }

                // データベースに接続
                CtiServerDB sdb = new CtiServerDB();
                // Returns true only when a server connection was made and the DELETE did not
                // throw.
                if ( sdb.proxy != null ) {
                    // デリートを実行
                    sdb.exec_nonquery(sql);
                    sdb.close();

                    // 戻り値
                    bl = true;
                }
            } catch (Exception exp) {
                Logs_MessageBox.Show(exp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // 戻り値
            return bl;
        }

        #endregion // DB同期IPC関数
    }
}
