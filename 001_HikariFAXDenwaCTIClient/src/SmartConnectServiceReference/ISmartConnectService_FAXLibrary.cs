namespace Hikari_FAX_Denwa_CTI_Client.SmartConnectServiceReference
{
    using System;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.ServiceModel.Description;
    using System.ServiceModel.Channels;
    using System.IO;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName="SmartConnectServiceReference.ISmartConnectService_FAXLibrary")]
    public interface ISmartConnectService_FAXLibrary
    {
        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/GetStream", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/GetStreamResponse")]
        System.IO.Stream GetStream(string filePath);
        
        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/GetStream", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/GetStreamResponse")]
        Task<System.IO.Stream> GetStreamAsync(string filePath);
        
        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/SetString", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/SetStringResponse")]
        void SetString(string filePath);

        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/SetString", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/SetStringResponse")]
        Task SetStringAsync(string filePath);
        
        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/Del_File", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/Del_FileResponse")]
        bool Del_File(string filePath);
        
        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/Del_File", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/Del_FileResponse")]
        Task<bool> Del_FileAsync(string filePath);
        
        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/SetStream", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/SetStreamResponse")]
        string SetStream(System.IO.Stream stream);
        
        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/SetStream", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/SetStreamResponse")]
        Task<string> SetStreamAsync(System.IO.Stream stream);
        
        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/get_fileList", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/get_fileListResponse")]
        string[] get_fileList(string path, string pattern);
        
        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/get_fileList", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/get_fileListResponse")]
        Task<string[]> get_fileListAsync(string path, string pattern);

        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/get_DataTable_from_select_DB", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/get_DataTable_from_select_DBResponse")]
        Responce_DB get_DataTable_from_select_DB(string sql);

        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/get_DataTable_from_select_DB", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/get_DataTable_from_select_DBResponse")]
        Task<Responce_DB> get_DataTable_from_select_DBAsync(string sql);

        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/exec_nonquery", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/exec_nonqueryResponse")]
        int exec_nonquery(string name);
        
        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/exec_nonquery", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/exec_nonqueryResponse")]
        Task<int> exec_nonqueryAsync(string name);

        [OperationContract(Action = "http://tempuri.org/ISmartConnectService_FAXLibrary/GetItem", ReplyAction = "http://tempuri.org/ISmartConnectService_FAXLibrary/GetItemResponse")]
        ItemInfo GetItem();

        [OperationContract(Action = "http://tempuri.org/ISmartConnectService_FAXLibrary/GetItem", ReplyAction = "http://tempuri.org/ISmartConnectService_FAXLibrary/GetItemResponse")]
        Task<ItemInfo> GetItemAsync();

        [OperationContract(Action = "http://tempuri.org/ISmartConnectService_FAXLibrary/SetItem", ReplyAction = "http://tempuri.org/ISmartConnectService_FAXLibrary/SetItemResponse")]
        void SetItem(ItemInfo item);

        [OperationContract(Action = "http://tempuri.org/ISmartConnectService_FAXLibrary/SetItem", ReplyAction = "http://tempuri.org/ISmartConnectService_FAXLibrary/SetItemResponse")]
        Task SetItemAsync(ItemInfo item);

        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/DownloadFile", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/DownloadFileResponse")]
        RemoteFileInfo DownloadFile(DownloadRequest request);
        
        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/DownloadFile", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/DownloadFileResponse")]
        Task<RemoteFileInfo> DownloadFileAsync(DownloadRequest request);
        
        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/UploadFile", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/UploadFileResponse")]
        UploadFileResponse UploadFile(RemoteFileInfo request);
        
        [OperationContract(Action="http://tempuri.org/ISmartConnectService_FAXLibrary/UploadFile", ReplyAction="http://tempuri.org/ISmartConnectService_FAXLibrary/UploadFileResponse")]
        Task<UploadFileResponse> UploadFileAsync(RemoteFileInfo request);
    }
}
