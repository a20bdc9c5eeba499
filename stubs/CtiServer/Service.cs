// Stand-in for the CTI server's SmartConnectService_FAXLibrary WCF service: files under the server's documents folder and SQL on the server's own database.
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Threading.Tasks;
using Hikari_FAX_Denwa_CTI_Client.SmartConnectServiceReference;

namespace CtiServer
{
    class Service : ISmartConnectService_FAXLibrary
    {
        // SetString で受けたパス。次の SetStream がここへ書く（サーバー全体で一つ）
        static string setPath;

        // クライアントから来る \ 区切りのパスを、ドキュメントフォルダの下のパスに
        static string Local(string path)
        {
            path = path.Replace('\\', '/');
            int i = path.IndexOf("/Hikari FAX Denwa CTI/");
            return i < 0 ? path : Program.Root + path.Substring(i);
        }

        public ItemInfo GetItem() => new ItemInfo { MyDocument = Program.Root };

        // 返信を送った後にファイルを掴んだままにしないよう、中身をメモリに読んで返す
        public Stream GetStream(string filePath) => new MemoryStream(File.ReadAllBytes(Local(filePath)));

        public string[] get_fileList(string path, string pattern) =>
            Directory.Exists(Local(path)) ? Directory.GetFiles(Local(path), pattern) : new string[0];

        public bool Del_File(string filePath)
        {
            if (!File.Exists(Local(filePath))) return false;
            File.Delete(Local(filePath));
            return true;
        }

        public void SetString(string filePath) { setPath = Local(filePath); }

        public string SetStream(Stream stream)
        {
            using (FileStream fs = File.Create(setPath)) stream.CopyTo(fs);
            return setPath;
        }

        public Responce_DB get_DataTable_from_select_DB(string sql)
        {
            var ds = new DataSet();
            using (var cn = new SqlCeConnection(Program.ConnStr))
                new SqlCeDataAdapter(sql, cn).Fill(ds);
            return new Responce_DB { Data_Table = ds.Tables[0] };
        }

        public int exec_nonquery(string name)
        {
            using (var cn = new SqlCeConnection(Program.ConnStr))
            {
                cn.Open();
                return new SqlCeCommand(name, cn).ExecuteNonQuery();
            }
        }

        // 同じ操作の Task 版
        public Task<Stream> GetStreamAsync(string filePath) => Task.FromResult(GetStream(filePath));
        public Task SetStringAsync(string filePath) { SetString(filePath); return Task.FromResult(0); }
        public Task<bool> Del_FileAsync(string filePath) => Task.FromResult(Del_File(filePath));
        public Task<string> SetStreamAsync(Stream stream) => Task.FromResult(SetStream(stream));
        public Task<string[]> get_fileListAsync(string path, string pattern) => Task.FromResult(get_fileList(path, pattern));
        public Task<Responce_DB> get_DataTable_from_select_DBAsync(string sql) => Task.FromResult(get_DataTable_from_select_DB(sql));
        public Task<int> exec_nonqueryAsync(string name) => Task.FromResult(exec_nonquery(name));
        public Task<ItemInfo> GetItemAsync() => Task.FromResult(GetItem());

        // クライアントが呼ばない操作
        public void SetItem(ItemInfo item) => throw new NotImplementedException();
        public Task SetItemAsync(ItemInfo item) => throw new NotImplementedException();
        public RemoteFileInfo DownloadFile(DownloadRequest request) => throw new NotImplementedException();
        public Task<RemoteFileInfo> DownloadFileAsync(DownloadRequest request) => throw new NotImplementedException();
        public UploadFileResponse UploadFile(RemoteFileInfo request) => throw new NotImplementedException();
        public Task<UploadFileResponse> UploadFileAsync(RemoteFileInfo request) => throw new NotImplementedException();
    }
}
