// log4net takes its configuration from the program's App.config.
[assembly: log4net.Config.XmlConfigurator]
