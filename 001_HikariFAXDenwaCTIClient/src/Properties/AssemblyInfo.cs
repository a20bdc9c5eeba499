// log4net は App.config の設定で構成する。
[assembly: log4net.Config.XmlConfigurator(Watch = true)]
