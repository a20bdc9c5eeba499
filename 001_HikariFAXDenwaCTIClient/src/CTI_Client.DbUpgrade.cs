/*
 * Brings the local SQL Server Compact database up to schema version FAX1.8-CL and then tells the
 * user about it. The method reads the stored version from row '01' of M_DB_VER and then runs a
 * chain of cumulative blocks. Each block's condition lists every version older than its step, so a
 * FAX1.0-CL database passes through all of them in order, while a FAX1.7-CL database only gets the
 * last one. Every ALTER, CREATE, seed-script batch and version bump goes through one command
 * inside one transaction. The update dialog appears only after that transaction commits.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.ServiceModel;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using log4net;
using System.Media;
using System.Web;
using System.Xml.Serialization;
using AutoUpdaterDotNET;
using System.Data.SqlServerCe;
using MailKit;
using MimeKit;
using GhostscriptSharp;

namespace Hikari_FAX_Denwa_CTI_Client
{
	public partial class CTI_Client : Form
	{
		/// <summary>
		/// Returns true whenever the version query completes. A failure inside the upgrade itself
		/// is rolled back and shown in a message box, not reported through the return value.
		/// </summary>
		bool db_upgrade()
		{
			// The connection is opened before the try block, so a failure to open it reaches the
			// caller as an exception instead of a message box.
			SqlCeConnection			ce_connection = new SqlCeConnection(Properties.Settings.Default.App_Data);
			ce_connection.Open();
			bool rtn = false;
			try
			{
				// Only the row with ID '01' holds the version, and it is compared as an exact
				// string such as "FAX1.5-CL".
				string			sql_cmdtext = "SELECT VERSION FROM M_DB_VER WHERE ID = '01'";
				DataSet			dset = new DataSet();
				using (SqlCeDataAdapter ce_dataadapter = new SqlCeDataAdapter(sql_cmdtext, ce_connection))
				{
					ce_dataadapter.Fill(dset);
					ce_dataadapter.Dispose();
				}
				// When the version row is missing, no upgrade step runs and the method still
				// returns true.
				if(dset.Tables[0].Rows.Count > 0)
				{
					// ---------- DBバージョン取得
					string DB_VERSION = dset.Tables[0].Rows[0]["VERSION"].ToString();
					// Every statement below runs on this one command, which is bound to the
					// transaction, so the schema changes, the seed batches and the version bumps
					// commit or roll back together.
					SqlCeTransaction	ce_trans = ce_connection.BeginTransaction();
					var command = ce_connection.CreateCommand();
					command.Transaction = ce_trans;
					try
					{
						// ---------- FAX1.0-CL
						if (DB_VERSION == "FAX1.0-CL")
						{
							// Only the oldest version needs inner_number changed to a nullable
							// nvarchar(20).
							command.CommandText = "ALTER TABLE [setting] ALTER COLUMN [inner_number] nvarchar(20)  NULL ;";
							command.ExecuteNonQuery();
						}
						// ---------- FAX1.0-CL , FAX1.4-CL 以降のバージョン
						if (DB_VERSION == "FAX1.4-CL" || DB_VERSION == "FAX1.0-CL") 
						{
							// This block runs for FAX1.4-CL and for FAX1.0-CL after its own step,
							// adding five nullable columns to setting.
							command.CommandText = "ALTER TABLE [setting] ADD [jidou_outou_select] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [txt_onsei_mongon] nvarchar(1000)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [txt_onsei_wav_fname] nvarchar(255)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [chk_jidou_tensou] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [txt_tensousaki_sip_addr] nvarchar(100)  NULL ;";
							command.ExecuteNonQuery();
						}

						// ---------- FAX1.0-CL , FAX1.4-CL , FAX1.5-CL  以降のバージョン
						if (DB_VERSION == "FAX1.5-CL" || DB_VERSION == "FAX1.4-CL" || DB_VERSION == "FAX1.0-CL")
						{
							// This step covers FAX1.5-CL and every older version: fifteen nullable
							// Line_ and chk_tyakushin_line columns on setting, then two tables
							// with identical structure.
							command.CommandText = "ALTER TABLE [setting] ADD [Line_Tsuuchi1] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [Line_Tsuuchi2] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [Line_Tsuuchi3] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [Line_AccessToken1] nvarchar(60)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [Line_AccessToken2] nvarchar(60)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [Line_AccessToken3] nvarchar(60)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [Line_Syurui1] nvarchar(20)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [Line_Syurui2] nvarchar(20)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [Line_Syurui3] nvarchar(20)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [Line_Title] nvarchar(255)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [Line_Title_FAX] nvarchar(255)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [Line_Oshirase] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [Line_Oshirase_FAX] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [Line_chk_tsuuchi_houhou] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [chk_tyakushin_line] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							// Both tables key on a two-character BUNSHO_ID and have the same
							// Kenmei, Honbun and date columns.
							command.CommandText = "CREATE TABLE M_SOUSHIN_BUNSHO_LINE(\r\n" +
													"BUNSHO_ID    nvarchar(2)    NOT NULL,\r\n" +
													"Kenmei    nvarchar(4000),\r\n" +
													"Honbun    nvarchar(4000),\r\n" +
													"Ins_Date    DateTime,\r\n" +
													"Upd_Date    DateTime,\r\n" +
													"CONSTRAINT pk_M_SOUSHIN_BUNSHO_LINE PRIMARY KEY(BUNSHO_ID)\r\n);\r\n";
							command.ExecuteNonQuery();
							command.CommandText = "CREATE TABLE M_SOUSHIN_BUNSHO_FAX_LINE(\r\n" +
													"BUNSHO_ID    nvarchar(2)    NOT NULL,\r\n" +
													"Kenmei    nvarchar(4000),\r\n" +
													"Honbun    nvarchar(4000),\r\n" +
													"Ins_Date    DateTime,\r\n" +
													"Upd_Date    DateTime,\r\n" +
													"CONSTRAINT pk_M_SOUSHIN_BUNSHO_FAX_LINE PRIMARY KEY(BUNSHO_ID)\r\n);\r\n";
							command.ExecuteNonQuery();


							// The script is split into batches on separator lines. Lines are
							// joined with CRLF until a line that is exactly "GO" or "go"; "Go" or
							// a GO line with spaces is treated as SQL. For example, the lines
							// "INSERT ...", "VALUES ..." and "GO" execute as "INSERT ...\r\nVALUES
							// ...\r\n".
							string			wline1;
							// Starting from null still works, because C# string concatenation
							// treats null as empty, so the first batch begins with its first line.
							string			wsqltxt = null;
							// The relative file name is resolved against the process's current
							// directory, and the file is decoded as Shift_JIS.
							StreamReader sr1 = new StreamReader("insert_data.sql", System.Text.Encoding.GetEncoding("Shift_JIS"));
							using (sr1)
							do
							{
								wline1 = sr1.ReadLine();
								if (wline1 != null)
								{
									if (wline1 == "GO" || wline1 == "go")
									{
										// Two GO lines in a row leave an empty batch, which is
										// skipped instead of being executed.
										if (!String.IsNullOrEmpty(wsqltxt))
										{
											command.CommandText = wsqltxt;
											command.ExecuteNonQuery();
										}
										wsqltxt = "";
									}
									else
									{
										wsqltxt = wsqltxt + wline1 + "\r\n";
									}
								}
							} while (wline1 != null);
							// Only text followed by a GO line is ever executed; anything after the
							// last GO is dropped when the loop ends.
							sr1.Close();
						}

						// ---------- FAX1.0-CL , FAX1.4-CL , FAX1.5-CL , FAX1.6-CL  以降のバージョン
						if (DB_VERSION == "FAX1.6-CL" || DB_VERSION == "FAX1.5-CL" || DB_VERSION == "FAX1.4-CL" || DB_VERSION == "FAX1.0-CL")
						{
							// ---------- メールサーバ２アドレス追加
							command.CommandText = "ALTER TABLE [m_kokyaku] ADD [email2] nvarchar(255)  NULL ;";
							// The FAX1.6-CL step adds a second address column to m_kokyaku, two
							// history tables and two more sets of mail account columns on setting,
							// then runs a second seed script.
							command.ExecuteNonQuery();
							// ---------- ２ - メールサーバ履歴テーブル作成
							command.CommandText = "CREATE TABLE[mail2_rireki] (\r\n" +
													"  [id] nvarchar(10)  NOT NULL\r\n" +
													", [mail_bi] nvarchar(100)  NOT NULL\r\n" +
													", [kbn] nvarchar(1)  NULL\r\n" +
													", [kenmei] nvarchar(100)  NULL\r\n" +
													", [uid] nvarchar(100)  NULL\r\n" +
													", [SX_MailAddr] nvarchar(60)  NULL\r\n" +
													", [RX_MailAddr] nvarchar(60)  NULL\r\n" +
													", [mail_box] nvarchar(100)  NULL\r\n" +
													", CONSTRAINT[pk_mail2_rireki] PRIMARY KEY([id], [mail_bi])\r\n" +
													");\r\n";
							command.ExecuteNonQuery();
							// ---------- ３ - メールサーバ履歴テーブル作成
							command.CommandText = "CREATE TABLE[mail3_rireki] (\r\n" +
													"   [id] nvarchar(10)  NOT NULL\r\n" +
													" , [mail_bi] nvarchar(100)  NOT NULL\r\n" +
													" , [kbn] nvarchar(1)  NULL\r\n" +
													" , [kenmei] nvarchar(100)  NULL\r\n" +
													" , [uid] nvarchar(100)  NULL\r\n" +
													" , [SX_MailAddr] nvarchar(60)  NULL\r\n" +
													" , [RX_MailAddr] nvarchar(60)  NULL\r\n" +
													" , [mail_box] nvarchar(100)  NULL\r\n" +
													", CONSTRAINT[pk_mail3_rireki] PRIMARY KEY([id], [mail_bi])\r\n" +
													");\r\n";
							command.ExecuteNonQuery();

							// ---------- setting テーブル２メール項目
							command.CommandText = "ALTER TABLE [setting] ADD [USER_NM2] nvarchar(40)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [Mail2] nvarchar(60)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [AccountKbn2] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [RecvSvr_Addr2] nvarchar(60)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [RecvSvr_Port2] nvarchar(10)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [SendSvr_Addr2] nvarchar(60)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [SendSvr_Port2] nvarchar(10)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [RecvSvr_SSL2] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [SendSvr_SSL2] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [SMTP_Auth_Houshiki2] nvarchar(50)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [AccountNM2] nvarchar(40)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [MPasswd2] nvarchar(20)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [SMTP_Auth2] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [IMAP4_AccountNM2] nvarchar(40)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [RecvPoring2] smallint NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [RecvPoringFlag2] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							// ---------- setting テーブル３メール項目
							command.CommandText = "ALTER TABLE [setting] ADD [USER_NM3] nvarchar(40)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [Mail3] nvarchar(60)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [AccountKbn3] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [RecvSvr_Addr3] nvarchar(60)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [RecvSvr_Port3] nvarchar(10)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [SendSvr_Addr3] nvarchar(60)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [SendSvr_Port3] nvarchar(10)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [RecvSvr_SSL3] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [SendSvr_SSL3] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [SMTP_Auth_Houshiki3] nvarchar(50)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [AccountNM3] nvarchar(40)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [MPasswd3] nvarchar(20)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [SMTP_Auth3] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [IMAP4_AccountNM3] nvarchar(40)  NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [RecvPoring3] smallint NULL ;";
							command.ExecuteNonQuery();
							command.CommandText = "ALTER TABLE [setting] ADD [RecvPoringFlag3] nvarchar(1)  NULL ;";
							command.ExecuteNonQuery();

							string			wline2;
							string			wsqltxt2 = "";
							// The second script follows the same GO-splitting rule as the first.
							// Starting wsqltxt2 at "" instead of null gives the same result.
							StreamReader sr2 = new StreamReader("insert_data_v1_7.sql", System.Text.Encoding.GetEncoding("Shift_JIS"));
							using (sr2)
							do
							{
								wline2 = sr2.ReadLine();
								if (wline2 != null)
								{
									if (wline2 == "GO" || wline2 == "go")
									{
										if (!String.IsNullOrEmpty(wsqltxt2))
										{
											command.CommandText = wsqltxt2;
											command.ExecuteNonQuery();
										}
										wsqltxt2 = "";
									}
									else
									{
										wsqltxt2 = wsqltxt2 + wline2 + "\r\n";
									}
								}
							} while (wline2 != null);
							sr2.Close();
						}

						// ---------- FAX1.0-CL , FAX1.4-CL , FAX1.5-CL , FAX1.6-CL , FAX1.7-CL  以降のバージョン
						if (DB_VERSION == "FAX1.7-CL" || DB_VERSION == "FAX1.6-CL" || DB_VERSION == "FAX1.5-CL" || DB_VERSION == "FAX1.4-CL" || DB_VERSION == "FAX1.0-CL")
						{
							// ---------- tyakushin_rireki テーブル id 項目追加
							command.CommandText = "ALTER TABLE [tyakushin_rireki] ADD [id] numeric(10,0);";
							// FAX1.7-CL databases get only this step: a numeric(10,0) id column on
							// tyakushin_rireki.
							command.ExecuteNonQuery();
						}
						// ---------- FAX1.0-CL
						if (DB_VERSION == "FAX1.0-CL")
						{
							// The version bumps repeat the conditions of the schema steps, so each
							// step moves the row one version forward. For example, FAX1.5-CL is
							// updated to FAX1.6-CL, then FAX1.7-CL, then FAX1.8-CL, three updates
							// in total. The row ends at FAX1.8-CL from any listed version.
							command.CommandText = "UPDATE M_DB_VER SET VERSION = 'FAX1.4-CL' WHERE ID = '01'";
							command.ExecuteNonQuery();
						}
						// ---------- FAX1.0-CL , FAX1.4-CL
						if (DB_VERSION == "FAX1.4-CL" || DB_VERSION == "FAX1.0-CL")
						{
							command.CommandText = "UPDATE M_DB_VER SET VERSION = 'FAX1.5-CL' WHERE ID = '01'";
							command.ExecuteNonQuery();
						}
						// ---------- FAX1.0-CL , FAX1.4-CL , FAX1.5-CL
						if (DB_VERSION == "FAX1.5-CL" || DB_VERSION == "FAX1.4-CL" || DB_VERSION == "FAX1.0-CL")
						{
							command.CommandText = "UPDATE M_DB_VER SET VERSION = 'FAX1.6-CL' WHERE ID = '01'";
							command.ExecuteNonQuery();
						}
						// ---------- FAX1.0-CL , FAX1.4-CL , FAX1.5-CL , FAX1.6-CL
						if (DB_VERSION == "FAX1.6-CL" || DB_VERSION == "FAX1.5-CL" || DB_VERSION == "FAX1.4-CL" || DB_VERSION == "FAX1.0-CL")
						{
							command.CommandText = "UPDATE M_DB_VER SET VERSION = 'FAX1.7-CL' WHERE ID = '01'";
							command.ExecuteNonQuery();
						}
						// ---------- FAX1.0-CL , FAX1.4-CL , FAX1.5-CL , FAX1.6-CL , FAX1.7-CL
						if (DB_VERSION == "FAX1.7-CL" || DB_VERSION == "FAX1.6-CL" || DB_VERSION == "FAX1.5-CL" || DB_VERSION == "FAX1.4-CL" || DB_VERSION == "FAX1.0-CL")
						{
							// A version not listed anywhere, including FAX1.8-CL itself, runs no
							// statement at all. It leads to an empty commit and no dialog.
							command.CommandText = "UPDATE M_DB_VER SET VERSION = 'FAX1.8-CL' WHERE ID = '01'";
							command.ExecuteNonQuery();
						}
						// The commit comes after every statement. If any statement fails before
						// this point, the catch below undoes the whole upgrade, including the
						// version bumps, so the next run starts again from the same stored
						// version.
						ce_trans.Commit();

						// ---------- FAX1.0-CL , FAX1.4-CL , FAX1.5-CL , FAX1.6-CL , FAX1.7-CL
						if (DB_VERSION == "FAX1.7-CL" || DB_VERSION == "FAX1.6-CL" || DB_VERSION == "FAX1.5-CL" || DB_VERSION == "FAX1.4-CL" || DB_VERSION == "FAX1.0-CL")
						{
							// The dialog appears only when an upgrade step ran and only after it
							// committed. It is modal, with this form as its owner.
							CTI_Client_Upgrade_DB_UpdateForm	subForm = new CTI_Client_Upgrade_DB_UpdateForm();
							subForm.ShowDialog(this);
							subForm.Close();
							subForm.Dispose();
							subForm = null;
						}
					}
					catch (Exception erb)
					{
						// After a rollback the database keeps its old schema and version. The
						// method still reaches rtn = true once the error has been shown.
						ce_trans.Rollback();
						Logs_MessageBox.Show(erb.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				rtn = true;
			}
			catch (Exception ex)
			{
				// Only errors outside the upgrade transaction reach this point, such as a failing
				// version query. In that case rtn stays false.
				Logs_MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// ce_connection is assigned before the try block, so this check always passes and
				// the connection is always closed and disposed.
				if (ce_connection != null)
				{
					ce_connection.Close();
					ce_connection.Dispose();
				}
			}
			return rtn;
		}
	}
}
