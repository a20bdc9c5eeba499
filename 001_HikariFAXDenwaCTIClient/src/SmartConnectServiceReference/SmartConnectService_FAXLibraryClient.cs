namespace Hikari_FAX_Denwa_CTI_Client.SmartConnectServiceReference
{
    using System.ServiceModel;
    using System.Threading.Tasks;
    using System.ServiceModel.Channels;
    using System.ComponentModel;
    using System.IO;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SmartConnectService_FAXLibraryClient : System.ServiceModel.ClientBase<ISmartConnectService_FAXLibrary>, ISmartConnectService_FAXLibrary
    {
        /// <remarks/>
        public SmartConnectService_FAXLibraryClient()
        {
        }
        
        /// <remarks/>
        public SmartConnectService_FAXLibraryClient(string endpointConfigurationName)
            :  base(endpointConfigurationName)
        {
        }
        
        /// <remarks/>
        public SmartConnectService_FAXLibraryClient(string endpointConfigurationName, string remoteAddress)
            :  base(endpointConfigurationName, remoteAddress)
        {
        }
        
        /// <remarks/>
        public SmartConnectService_FAXLibraryClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            :  base(endpointConfigurationName, remoteAddress)
        {
        }
        
        /// <remarks/>
        public SmartConnectService_FAXLibraryClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress)
            :  base(binding, remoteAddress)
        {
        }

        /// <remarks/>
        public System.IO.Stream GetStream(string filePath)
        {
            return base.Channel.GetStream(filePath);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.IO.Stream> GetStreamAsync(string filePath)
        {
            return base.Channel.GetStreamAsync(filePath);
        }

        /// <remarks/>
        public void SetString(string filePath)
        {
            base.Channel.SetString(filePath);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task SetStringAsync(string filePath)
        {
            return base.Channel.SetStringAsync(filePath);
        }

        /// <remarks/>
        public bool Del_File(string filePath)
        {
            return base.Channel.Del_File(filePath);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<bool> Del_FileAsync(string filePath)
        {
            return base.Channel.Del_FileAsync(filePath);
        }

        /// <remarks/>
        public string SetStream(System.IO.Stream stream)
        {
            return base.Channel.SetStream(stream);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<string> SetStreamAsync(System.IO.Stream stream)
        {
            return base.Channel.SetStreamAsync(stream);
        }

        /// <remarks/>
        public string[] get_fileList(string path, string pattern)
        {
            return base.Channel.get_fileList(path, pattern);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<string[]> get_fileListAsync(string path, string pattern)
        {
            return base.Channel.get_fileListAsync(path, pattern);
        }

        /// <remarks/>
        public Responce_DB get_DataTable_from_select_DB(string sql)
        {
            return base.Channel.get_DataTable_from_select_DB(sql);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<Responce_DB> get_DataTable_from_select_DBAsync(string sql)
        {
            return base.Channel.get_DataTable_from_select_DBAsync(sql);
        }

        /// <remarks/>
        public int exec_nonquery(string name)
        {
            return base.Channel.exec_nonquery(name);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<int> exec_nonqueryAsync(string name)
        {
            return base.Channel.exec_nonqueryAsync(name);
        }

        /// <remarks/>
        public ItemInfo GetItem()
        {
            return base.Channel.GetItem();
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<ItemInfo> GetItemAsync()
        {
            return base.Channel.GetItemAsync();
        }

        /// <remarks/>
        public void SetItem(ItemInfo item)
        {
            base.Channel.SetItem(item);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task SetItemAsync(ItemInfo item)
        {
            return base.Channel.SetItemAsync(item);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RemoteFileInfo ISmartConnectService_FAXLibrary.DownloadFile(DownloadRequest request)
        {
            return base.Channel.DownloadFile(request);
        }

        /// <remarks/>
        public long DownloadFile(ref string FileName, out System.IO.Stream FileByteStream)
        {
            DownloadRequest inValue = new DownloadRequest();
            inValue.FileName = FileName;
            RemoteFileInfo retVal = ((ISmartConnectService_FAXLibrary)(this)).DownloadFile(inValue);
            FileName = retVal.FileName;
            FileByteStream = retVal.FileByteStream;
            return retVal.Length;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<RemoteFileInfo> ISmartConnectService_FAXLibrary.DownloadFileAsync(DownloadRequest request)
        {
            return base.Channel.DownloadFileAsync(request);
        }

        /// <remarks/>
        public Task<RemoteFileInfo> DownloadFileAsync(string FileName)
        {
            DownloadRequest inValue = new DownloadRequest();
            inValue.FileName = FileName;
            return ((ISmartConnectService_FAXLibrary)(this)).DownloadFileAsync(inValue);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadFileResponse ISmartConnectService_FAXLibrary.UploadFile(RemoteFileInfo request)
        {
            return base.Channel.UploadFile(request);
        }

        /// <remarks/>
        public void UploadFile(string FileName, long Length, System.IO.Stream FileByteStream)
        {
            RemoteFileInfo inValue = new RemoteFileInfo();
            inValue.FileName = FileName;
            inValue.Length = Length;
            inValue.FileByteStream = FileByteStream;
            UploadFileResponse retVal = ((ISmartConnectService_FAXLibrary)(this)).UploadFile(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Task<UploadFileResponse> ISmartConnectService_FAXLibrary.UploadFileAsync(RemoteFileInfo request)
        {
            return base.Channel.UploadFileAsync(request);
        }

        /// <remarks/>
        public Task<UploadFileResponse> UploadFileAsync(string FileName, long Length, Stream FileByteStream)
        {
            RemoteFileInfo inValue = new RemoteFileInfo();
            inValue.FileName = FileName;
            inValue.Length = Length;
            inValue.FileByteStream = FileByteStream;
            return ((ISmartConnectService_FAXLibrary)(this)).UploadFileAsync(inValue);
        }
    }
}
