namespace Hikari_FAX_Denwa_CTI_Client.SmartConnectServiceReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ISmartConnectService_FAXLibraryChannel : ISmartConnectService_FAXLibrary, System.ServiceModel.IClientChannel
    {
    }
}
