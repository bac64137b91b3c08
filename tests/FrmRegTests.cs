/*
 * Drives the registration form by clicking its buttons, reading and closing every message box each
 * click opens. Each test gets a freshly shown form and a snapshot of the program directory.
 * AssertNotRegistered then checks that Succ stayed false and that no file appeared there, which is
 * where MySettings.Save would write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DravaTo;
using FensaRa;
using Xunit;

public class FrmRegTests : IDisposable
{
    /// <summary>
    /// Relies on the private MessageBoxForm type and its msgbox_text field; where either is absent,
    /// the chained lookup throws while the class initializes.
    /// </summary>
    static readonly FieldInfo MessageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
        .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
    readonly string[] filesBefore = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory);
    FrmReg form = new FrmReg();

    public FrmRegTests()
    {
        form.Show();
    }

    public void Dispose()
    {
        form.Dispose();
    }

    T Find<T>(string name) where T : Control
    {
        return (T)form.Controls[name];
    }

    // Clicks a button and gives the text of each message box it shows, closing each one.
    List<string> Click(string button)
    {
        List<string> texts = new List<string>();
        // A Windows Forms timer ticks on the UI thread, and each MessageBox.Show runs a modal loop
        // that keeps it ticking, so each box is read and closed while PerformClick is still inside
        // the handler.
        using (Timer timer = new Timer { Interval = 20 })
        {
            timer.Tick += (s, e) =>
            {
                // ToList copies the matches first, because closing a form changes OpenForms.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add((string)MessageText.GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            Find<Button>(button).PerformClick();
        }
        return texts;
    }

    void AssertNotRegistered()
    {
        Assert.False(form.Succ);
        Assert.Equal(filesBefore, Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory));
    }

    [Fact]
    public void LoadShowsThisMachinesCodeAndTheResources()
    {
        Assert.Equal(SN.GenMCode(), Find<TextBox>("txb_mcode").Text);
        Assert.Matches("^[0-9A-F]{32}$", SN.GenMCode());
        Assert.NotNull(form.BackgroundImage);
        Assert.NotNull(form.Icon);
    }

    [Fact]
    public void PickingAProvinceListsOnlyItsCities()
    {
        ComboBox region1 = Find<ComboBox>("cmb_region1"), region2 = Find<ComboBox>("cmb_region2");
        // No city is listed until a province is picked.
        Assert.Equal(34, region1.Items.Count);
        Assert.Empty(region2.Items);
        region1.SelectedItem = "河北省";
        Assert.Contains("石家庄", region2.Items.Cast<string>());
        Assert.Contains("衡水", region2.Items.Cast<string>());
        Assert.DoesNotContain("太原", region2.Items.Cast<string>());
        region1.SelectedItem = "重庆市";
        Assert.Equal(new[] { "重庆", "黔江土家族苗族自治县" }, region2.Items.Cast<string>());
    }

    [Fact]
    public void RegisterStopsAtTheFirstFailingCheckThenTheServerRefusesAnUnknownSerial()
    {
        // Each step fixes one field and expects the next check's single message, which pins the
        // check order: blank-only id, name, phone at least six long, a letter refused but a dash
        // accepted, province then city, serial, email presence and format, and finally the server
        // refusing the serial.
        var steps = new List<Tuple<string, string, string>>
        {
            Tuple.Create("txb_c_id", "   ", "用户号不能为空!"),
            Tuple.Create("txb_c_id", "c9", "姓名不能为空!"),
            Tuple.Create("txb_name", "王五", "电话不能为空!"),
            Tuple.Create("txb_mobile", "12345", "电话至少6位"),
            Tuple.Create("txb_mobile", "12345a", "电话格式错误"),
            Tuple.Create("txb_mobile", "010-12345", "请选择地区!"),
            Tuple.Create("cmb_region1", "河北省", "请选择地区!"),
            Tuple.Create("cmb_region2", "石家庄", "请输入序列号!"),
            Tuple.Create("txb_sn", "NO-SUCH-SN", "请输入邮箱!"),
            Tuple.Create("txb_email", "abc", "请输入合法的电子邮箱地址!"),
            Tuple.Create("txb_email", "a@b.cn", "注册号不存在!"),
        };
        Assert.Equal(new[] { "用户号不能为空!" }, Click("button1"));
        foreach (var step in steps)
        {
            Control c = Find<Control>(step.Item1);
            // Setting SelectedItem raises the province change that fills the city list before the
            // city step.
            if (c is ComboBox) ((ComboBox)c).SelectedItem = step.Item2;
            else c.Text = step.Item2;
            Assert.Equal(new[] { step.Item3 }, Click("button1"));
        }
        AssertNotRegistered();
        Assert.True(form.Visible);
    }

    [Fact]
    public void UnreachableServerFallsBackToTheLocalCheckWhichRefuses()
    {
        Find<TextBox>("txb_c_id").Text = "c9";
        Find<TextBox>("txb_name").Text = "王五";
        Find<TextBox>("txb_mobile").Text = "13800000000";
        Find<ComboBox>("cmb_region1").SelectedItem = "北京市";
        Find<ComboBox>("cmb_region2").SelectedItem = "北京";
        Find<TextBox>("txb_sn").Text = "ANY-SERIAL";
        Find<TextBox>("txb_email").Text = "a@b.cn";
        // With the port closed, the form first announces a local registration, and
        // SerialKey.TestSerialKey returns false for every serial.
        using (Setting.ClosedPort())
            Assert.Equal(new[] { "无法连接到服务器，将进行本地注册。", "注册号不存在!" }, Click("button1"));
        AssertNotRegistered();
    }

    [Fact]
    public void ContinueTrialClosesWithoutRegistering()
    {
        Assert.Empty(Click("button2"));
        // Continuing the trial disposes the form and shows no message.
        Assert.True(form.IsDisposed);
        AssertNotRegistered();
    }
}
