using System;
using System.Configuration;
using System.Reflection;

// Points the connection setting at a closed port until disposed. Mono reads App.config once and
// keeps the loaded setting read-only, so the flag is cleared and the setting changed in place.
class Setting : IDisposable
{
    readonly ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["drarafen_exam_client_db"];
    readonly string before;

    Setting()
    {
        before = setting.ConnectionString;
        typeof(ConfigurationElement).GetField("readOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(setting, false);
        setting.ConnectionString = before.Replace("Server=127.0.0.1;", "Server=127.0.0.1,1;Connect Timeout=3;");
    }

    public static Setting ClosedPort()
    {
        return new Setting();
    }

    public void Dispose()
    {
        setting.ConnectionString = before;
    }
}
