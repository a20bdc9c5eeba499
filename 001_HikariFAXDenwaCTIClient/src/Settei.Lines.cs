/*
 * Loads the distinct representative phone numbers from the m_gaisen table into the ten own-number
 * dropdowns of the settings form, five for the program side and five for the browser side. Each
 * list is cleared, given a leading blank entry, then filled with every non-empty number in
 * ascending order. The method returns true when the lists were filled, and false after showing the
 * error message.
 */
using Microsoft.VisualBasic.FileIO;
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
namespace Hikari_FAX_Denwa_CTI_Client
{
    public partial class Settei : Form
    {
        //自局番号
        private bool set_cmb_jikyoku_tel()
        {
            // Stays false unless every step in the try block finishes.
            bool R = false;

            SqlCeConnection DBConnection = new SqlCeConnection(Properties.Settings.Default.App_Data);
            // Opened outside the try, so an exception while opening reaches the caller instead of
            // the message box.
            DBConnection.Open();

            try
            {
                // GROUP BY gives one row per distinct daihyou_tel, and the alias 表示電話番号 is the
                // column name read back in the loop below.
                string INI_Data_SQL = "SELECT\r\n"
                    + "daihyou_tel as 表示電話番号\r\n"
                    + "FROM m_gaisen\r\n"
                    + "GROUP BY daihyou_tel\r\n"
                    + "ORDER BY daihyou_tel ASC\r\n";

                DataSet MyDataSet = new DataSet();
                using (SqlCeDataAdapter MyDataAdapter = new SqlCeDataAdapter(INI_Data_SQL, DBConnection))
                {
                    MyDataAdapter.Fill(MyDataSet);
                    MyDataAdapter.Dispose();
                }

                // Clearing first keeps repeated calls from adding the same numbers again.
                cmb_prog_jikyoku1.Items.Clear();
                cmb_prog_jikyoku2.Items.Clear();
                cmb_prog_jikyoku3.Items.Clear();
                cmb_prog_jikyoku4.Items.Clear();
                cmb_prog_jikyoku5.Items.Clear();

                cmb_brow_jikyoku1.Items.Clear();
                cmb_brow_jikyoku2.Items.Clear();
                cmb_brow_jikyoku3.Items.Clear();
                cmb_brow_jikyoku4.Items.Clear();
                cmb_brow_jikyoku5.Items.Clear();

                //プログラム
                cmb_prog_jikyoku1.Items.Add("");
                cmb_prog_jikyoku2.Items.Add("");
                cmb_prog_jikyoku3.Items.Add("");
                cmb_prog_jikyoku4.Items.Add("");
                cmb_prog_jikyoku5.Items.Add("");

                //ブラウザ
                cmb_brow_jikyoku1.Items.Add("");
                cmb_brow_jikyoku2.Items.Add("");
                cmb_brow_jikyoku3.Items.Add("");
                cmb_brow_jikyoku4.Items.Add("");
                cmb_brow_jikyoku5.Items.Add("");

                // Rows keep the query's ascending order. For rows A, NULL, B, each list ends up as
                // blank, A, B, because a null converts to an empty string and is skipped.
                for (int i = 0; i < MyDataSet.Tables[0].Rows.Count; i++)
                {
                    string value = MyDataSet.Tables[0].Rows[i]["表示電話番号"].ToString();

                    if (!string.IsNullOrEmpty(value))
                    {
                        //プログラム
                        cmb_prog_jikyoku1.Items.Add(value);
                        cmb_prog_jikyoku2.Items.Add(value);
                        cmb_prog_jikyoku3.Items.Add(value);
                        cmb_prog_jikyoku4.Items.Add(value);
                        cmb_prog_jikyoku5.Items.Add(value);

                        //ブラウザ
                        cmb_brow_jikyoku1.Items.Add(value);
                        cmb_brow_jikyoku2.Items.Add(value);
                        cmb_brow_jikyoku3.Items.Add(value);
                        cmb_brow_jikyoku4.Items.Add(value);
                        cmb_brow_jikyoku5.Items.Add(value);
                    }
                }

                R = true;
            }
            catch (Exception ex)
            {
                // Any dropdowns filled before the failure keep their partial contents.
                Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                R = false;
            }
            finally
            {
                DBConnection.Close();
            }

            return R;
        }
    }
}
