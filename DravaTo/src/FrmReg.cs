/*
 * Implements a product registration dialog that shows this machine's code, collects a user number,
 * serial number and contact details, and activates the product either against a server database or
 * offline. On load, the province list is filled from region_1, and choosing a province fills the
 * city list from region_2 by matching the first two digits of their codes. The register button
 * checks the inputs in a fixed order, stopping at the first failure with a message box. It then
 * either tests the serial key locally when the server cannot be reached, or checks the serial and
 * user number against the database. On success it saves the settings, sets Succ and closes, so the
 * caller can read Succ after the dialog returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace DravaTo
{
	public class FrmReg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txb_addr;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txb_name;
		/// <summary>
		/// Read-only box that FrmReg_Load fills with the machine code; registration recomputes the
		/// code rather than reading this box.
		/// </summary>
		private System.Windows.Forms.TextBox txb_mcode;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txb_sn;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txb_mobile;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txb_qq;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.ComboBox cmb_region1;
		private System.Windows.Forms.TextBox txb_zcode;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox cmb_region2;
		/// <summary>
		/// Province table, one row per province: column 0 holds a six-digit code and column 1 the
		/// display name. Only the first two digits of each code are used, as the key for finding
		/// that province's cities in region_2.
		/// </summary>
		private static string[,] region_1 = {{"110000","北京市"},
										 {"120000","天津市"},
										 {"130000","河北省"},
										 {"140000","山西省"},
										 {"150000","内蒙古自治区"},
										 {"210000","辽宁省"},
										 {"220000","吉林省"},
										 {"230000","黑龙江省"},
										 {"310000","上海市"},
										 {"320000","江苏省"},
										 {"330000","浙江省"},
										 {"340000","安徽省"},
										 {"350000","福建省"},
										 {"360000","江西省"},
										 {"370000","山东省"},
										 {"410000","河南省"},
										 {"420000","湖北省"},
										 {"430000","湖南省"},
										 {"440000","广东省"},
										 {"450000","广西壮族自治区"},
										 {"460000","海南省"},
										 {"500000","重庆市"},
										 {"510000","四川省"},
										 {"520000","贵州省"},
										 {"530000","云南省"},
										 {"540000","西藏自治区"},
										 {"610000","陕西省"},
										 {"620000","甘肃省"},
										 {"630000","青海省"},
										 {"640000","宁夏回族自治区"},
										 {"650000","新疆维吾尔自治区"},
										 {"710000","台湾省"},
										 {"810000","香港特别行政区"},
										 {"820000","澳门特别行政区"}};
		/// <summary>
		/// City table with the same layout as region_1. Rows are not sorted by code, and the city
		/// list shows them in the order they appear here. A city appears under a province only when
		/// its code starts with the province's two-digit prefix, so each new row needs a code with
		/// the right prefix.
		/// </summary>
		private static string[,] region_2 = {	{"110100","北京"},
											 {"120100","天津"},
											 {"130101","石家庄"},
											 {"130201","唐山"},
											 {"130301","秦皇岛"},
											 {"130701","张家口"},
											 {"130801","承德"},
											 {"131001","廊坊"},
											 {"130401","邯郸"},
											 {"130501","邢台"},
											 {"130601","保定"},
											 {"130901","沧州"},
											 {"133001","衡水"},
											 {"140101","太原"},
											 {"140201","大同"},
											 {"140301","阳泉"},
											 {"140501","晋城"},
											 {"140601","朔州"},
											 {"142201","忻州"},
											 {"142331","离石"},
											 {"142401","榆次"},
											 {"142601","临汾"},
											 {"142701","运城"},
											 {"140401","长治"},
											 {"150101","呼和浩特"},
											 {"150201","包头"},
											 {"150301","乌海"},
											 {"152601","集宁"},
											 {"152701","东胜"},
											 {"152801","临河"},
											 {"152921","阿拉善左旗"},
											 {"150401","赤峰"},
											 {"152301","通辽"},
											 {"152502","锡林浩特"},
											 {"152101","海拉尔"},
											 {"152201","乌兰浩特"},
											 {"210101","沈阳"},
											 {"210201","大连"},
											 {"210301","鞍山"},
											 {"210401","抚顺"},
											 {"210501","本溪"},
											 {"210701","锦州"},
											 {"210801","营口"},
											 {"210901","阜新"},
											 {"211101","盘锦"},
											 {"211201","铁岭"},
											 {"211301","朝阳"},
											 {"211401","锦西"},
											 {"210601","丹东"},
											 {"220101","长春"},
											 {"220201","吉林"},
											 {"220301","四平"},
											 {"220401","辽源"},
											 {"220601","浑江"},
											 {"222301","白城"},
											 {"222401","延吉"},
											 {"220501","通化"},
											 {"230101","哈尔滨"},
											 {"230301","鸡西"},
											 {"230401","鹤岗"},
											 {"230501","双鸭山"},
											 {"230701","伊春"},
											 {"230801","佳木斯"},
											 {"230901","七台河"},
											 {"231001","牡丹江"},
											 {"232301","绥化"},
											 {"230201","齐齐哈尔"},
											 {"230601","大庆"},
											 {"232601","黑河"},
											 {"232700","加格达奇"},
											 {"310100","上海"},
											 {"320101","南京"},
											 {"320201","无锡"},
											 {"320301","徐州"},
											 {"320401","常州"},
											 {"320501","苏州"},
											 {"320600","南通"},
											 {"320701","连云港"},
											 {"320801","淮阴"},
											 {"320901","盐城"},
											 {"321001","扬州"},
											 {"321101","镇江"},
											 {"330101","杭州"},
											 {"330201","宁波"},
											 {"330301","温州"},
											 {"330401","嘉兴"},
											 {"330501","湖州"},
											 {"330601","绍兴"},
											 {"330701","金华"},
											 {"330801","衢州"},
											 {"330901","舟山"},
											 {"332501","丽水"},
											 {"332602","临海"},
											 {"340101","合肥"},
											 {"340201","芜湖"},
											 {"340301","蚌埠"},
											 {"340401","淮南"},
											 {"340501","马鞍山"},
											 {"340601","淮北"},
											 {"340701","铜陵"},
											 {"340801","安庆"},
											 {"341001","黄山"},
											 {"342101","阜阳"},
											 {"342201","宿州"},
											 {"342301","滁州"},
											 {"342401","六安"},
											 {"342501","宣州"},
											 {"342601","巢湖"},
											 {"342901","贵池"},
											 {"350101","福州"},
											 {"350201","厦门"},
											 {"350301","莆田"},
											 {"350401","三明"},
											 {"350501","泉州"},
											 {"350601","漳州"},
											 {"352101","南平"},
											 {"352201","宁德"},
											 {"352601","龙岩"},
											 {"360101","南昌"},
											 {"360201","景德镇"},
											 {"362101","赣州"},
											 {"360301","萍乡"},
											 {"360401","九江"},
											 {"360501","新余"},
											 {"360601","鹰潭"},
											 {"362201","宜春"},
											 {"362301","上饶"},
											 {"362401","吉安"},
											 {"362502","临川"},
											 {"370101","济南"},
											 {"370201","青岛"},
											 {"370301","淄博"},
											 {"370401","枣庄"},
											 {"370501","东营"},
											 {"370601","烟台"},
											 {"370701","潍坊"},
											 {"370801","济宁"},
											 {"370901","泰安"},
											 {"371001","威海"},
											 {"371100","日照"},
											 {"372301","滨州"},
											 {"372401","德州"},
											 {"372501","聊城"},
											 {"372801","临沂"},
											 {"372901","菏泽"},
											 {"410101","郑州"},
											 {"410201","开封"},
											 {"410301","洛阳"},
											 {"410401","平顶山"},
											 {"410501","安阳"},
											 {"410601","鹤壁"},
											 {"410701","新乡"},
											 {"410801","焦作"},
											 {"410901","濮阳"},
											 {"411001","许昌"},
											 {"411101","漯河"},
											 {"411201","三门峡"},
											 {"412301","商丘"},
											 {"412701","周口"},
											 {"412801","驻马店"},
											 {"412901","南阳"},
											 {"413001","信阳"},
											 {"420101","武汉"},
											 {"420201","黄石"},
											 {"420301","十堰"},
											 {"420400","沙市"},
											 {"420501","宜昌"},
											 {"420601","襄樊"},
											 {"420701","鄂州"},
											 {"420801","荆门"},
											 {"422103","黄州"},
											 {"422201","孝感"},
											 {"422301","咸宁"},
											 {"422421","江陵"},
											 {"422801","恩施"},
											 {"430101","长沙"},
											 {"430401","衡阳"},
											 {"430501","邵阳"},
											 {"432801","郴州"},
											 {"432901","永州"},
											 {"430801","大庸"},
											 {"433001","怀化"},
											 {"433101","吉首"},
											 {"430201","株洲"},
											 {"430301","湘潭"},
											 {"430601","岳阳"},
											 {"430701","常德"},
											 {"432301","益阳"},
											 {"432501","娄底"},
											 {"440101","广州"},
											 {"440301","深圳"},
											 {"441501","汕尾"},
											 {"441301","惠州"},
											 {"441601","河源"},
											 {"440601","佛山"},
											 {"441801","清远"},
											 {"441901","东莞"},
											 {"440401","珠海"},
											 {"440701","江门"},
											 {"441201","肇庆"},
											 {"442001","中山"},
											 {"440801","湛江"},
											 {"440901","茂名"},
											 {"440201","韶关"},
											 {"440501","汕头"},
											 {"441401","梅州"},
											 {"441701","阳江"},
											 {"450101","南宁"},
											 {"450401","梧州"},
											 {"452501","玉林"},
											 {"450301","桂林"},
											 {"452601","百色"},
											 {"452701","河池"},
											 {"452802","钦州"},
											 {"450201","柳州"},
											 {"450501","北海"},
											 {"460100","海口"},
											 {"460200","三亚"},
											 {"510101","成都"},
											 {"513321","康定"},
											 {"513101","雅安"},
											 {"513229","马尔康"},
											 {"510301","自贡"},
											 {"500100","重庆"},
											 {"512901","南充"},
											 {"510501","泸州"},
											 {"510601","德阳"},
											 {"510701","绵阳"},
											 {"510901","遂宁"},
											 {"511001","内江"},
											 {"511101","乐山"},
											 {"512501","宜宾"},
											 {"510801","广元"},
											 {"513021","达县"},
											 {"513401","西昌"},
											 {"510401","攀枝花"},
											 {"500239","黔江土家族苗族自治县"},
											 {"520101","贵阳"},
											 {"520200","六盘水"},
											 {"522201","铜仁"},
											 {"522501","安顺"},
											 {"522601","凯里"},
											 {"522701","都匀"},
											 {"522301","兴义"},
											 {"522421","毕节"},
											 {"522101","遵义"},
											 {"530101","昆明"},
											 {"530201","东川"},
											 {"532201","曲靖"},
											 {"532301","楚雄"},
											 {"532401","玉溪"},
											 {"532501","个旧"},
											 {"532621","文山"},
											 {"532721","思茅"},
											 {"532101","昭通"},
											 {"532821","景洪"},
											 {"532901","大理"},
											 {"533001","保山"},
											 {"533121","潞西"},
											 {"533221","丽江纳西族自治县"},
											 {"533321","泸水"},
											 {"533421","中甸"},
											 {"533521","临沧"},
											 {"540101","拉萨"},
											 {"542121","昌都"},
											 {"542221","乃东"},
											 {"542301","日喀则"},
											 {"542421","那曲"},
											 {"542523","噶尔"},
											 {"542621","林芝"},
											 {"610101","西安"},
											 {"610201","铜川"},
											 {"610301","宝鸡"},
											 {"610401","咸阳"},
											 {"612101","渭南"},
											 {"612301","汉中"},
											 {"612401","安康"},
											 {"612501","商州"},
											 {"612601","延安"},
											 {"612701","榆林"},
											 {"620101","兰州"},
											 {"620401","白银"},
											 {"620301","金昌"},
											 {"620501","天水"},
											 {"622201","张掖"},
											 {"622301","武威"},
											 {"622421","定西"},
											 {"622624","成县"},
											 {"622701","平凉"},
											 {"622801","西峰"},
											 {"622901","临夏"},
											 {"623027","夏河"},
											 {"620201","嘉峪关"},
											 {"622102","酒泉"},
											 {"630100","西宁"},
											 {"632121","平安"},
											 {"632221","门源回族自治县"},
											 {"632321","同仁"},
											 {"632521","共和"},
											 {"632621","玛沁"},
											 {"632721","玉树"},
											 {"632802","德令哈"},
											 {"640101","银川"},
											 {"640201","石嘴山"},
											 {"642101","吴忠"},
											 {"642221","固原"},
											 {"650101","乌鲁木齐"},
											 {"650201","克拉玛依"},
											 {"652101","吐鲁番"},
											 {"652201","哈密"},
											 {"652301","昌吉"},
											 {"652701","博乐"},
											 {"652801","库尔勒"},
											 {"652901","阿克苏"},
											 {"653001","阿图什"},
											 {"653101","喀什"},
											 {"654101","伊宁"},
											 {"710001","台北"},
											 {"710002","基隆"},
											 {"710020","台南"},
											 {"710019","高雄"},
											 {"710008","台中"},
											 {"211001","辽阳"},
											 {"653201","和田"},
											 {"542200","泽当镇"},
											 {"542600","八一镇"},
											 {"820000","澳门"},
											 {"810000","香港"}};
		private System.Windows.Forms.TextBox txb_c_id;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txb_email;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label14;
		/// <summary>
		/// Stays false unless a registration path succeeds. Closing with the trial button or the
		/// window frame leaves it false, so callers should read it after the dialog has closed.
		/// </summary>
		public bool Succ = false;
		/// <summary>
		/// label15 to label21 (without label20) are red asterisks marking the fields that
		/// button1_Click requires: user number, serial, name, phone, email and region.
		/// </summary>
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label21;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent only builds and places the controls. The region lists and the
		/// machine code are filled later, in FrmReg_Load.
		/// </summary>
		public FrmReg()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed child components are disposed only on an explicit Dispose, not when called
			// from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReg));
			this.label1 = new System.Windows.Forms.Label();
			this.txb_addr = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txb_name = new System.Windows.Forms.TextBox();
			this.txb_mcode = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txb_sn = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txb_mobile = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txb_qq = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.cmb_region1 = new System.Windows.Forms.ComboBox();
			this.txb_zcode = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.cmb_region2 = new System.Windows.Forms.ComboBox();
			this.txb_c_id = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.txb_email = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(231)), ((System.Byte)(247)));
			this.label1.Location = new System.Drawing.Point(28, 223);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "住址：";
			// 
			// txb_addr
			// 
			this.txb_addr.Location = new System.Drawing.Point(111, 219);
			this.txb_addr.Name = "txb_addr";
			this.txb_addr.Size = new System.Drawing.Size(261, 21);
			this.txb_addr.TabIndex = 8;
			this.txb_addr.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 200);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(0, 12);
			this.label2.TabIndex = 2;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(111, 370);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 11;
			this.button1.Text = "注册";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(203, 370);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 12;
			this.button2.Text = "继续试用";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(28, 275);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(221, 12);
			this.label3.TabIndex = 9;
			this.label3.Text = "您的版本权限是试用版，或者已经到期。";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(28, 304);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(227, 12);
			this.label4.TabIndex = 10;
			this.label4.Text = "如果您需要续费，您可以登录我们的网站:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(28, 98);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(41, 12);
			this.label5.TabIndex = 11;
			this.label5.Text = "姓名：";
			this.label5.Click += new System.EventHandler(this.label5_Click);
			// 
			// txb_name
			// 
			this.txb_name.Location = new System.Drawing.Point(111, 89);
			this.txb_name.Name = "txb_name";
			this.txb_name.Size = new System.Drawing.Size(261, 21);
			this.txb_name.TabIndex = 2;
			this.txb_name.Text = "";
			// 
			// txb_mcode
			// 
			this.txb_mcode.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(239)), ((System.Byte)(239)), ((System.Byte)(239)));
			this.txb_mcode.ForeColor = System.Drawing.Color.Red;
			this.txb_mcode.Location = new System.Drawing.Point(111, 6);
			this.txb_mcode.Name = "txb_mcode";
			this.txb_mcode.ReadOnly = true;
			this.txb_mcode.Size = new System.Drawing.Size(261, 21);
			this.txb_mcode.TabIndex = 14;
			this.txb_mcode.Text = "";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(16, 15);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(53, 12);
			this.label6.TabIndex = 13;
			this.label6.Text = "机器码：";
			// 
			// txb_sn
			// 
			this.txb_sn.Location = new System.Drawing.Point(111, 62);
			this.txb_sn.Name = "txb_sn";
			this.txb_sn.Size = new System.Drawing.Size(261, 21);
			this.txb_sn.TabIndex = 10;
			this.txb_sn.Text = "";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.White;
			this.label7.Location = new System.Drawing.Point(16, 65);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(53, 12);
			this.label7.TabIndex = 15;
			this.label7.Text = "序列号：";
			// 
			// txb_mobile
			// 
			this.txb_mobile.Location = new System.Drawing.Point(111, 116);
			this.txb_mobile.Name = "txb_mobile";
			this.txb_mobile.Size = new System.Drawing.Size(261, 21);
			this.txb_mobile.TabIndex = 3;
			this.txb_mobile.Text = "";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(28, 122);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(41, 12);
			this.label8.TabIndex = 17;
			this.label8.Text = "电话：";
			// 
			// txb_qq
			// 
			this.txb_qq.Location = new System.Drawing.Point(111, 168);
			this.txb_qq.Name = "txb_qq";
			this.txb_qq.Size = new System.Drawing.Size(261, 21);
			this.txb_qq.TabIndex = 5;
			this.txb_qq.Text = "";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(243)), ((System.Byte)(255)));
			this.label9.Location = new System.Drawing.Point(40, 171);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(29, 12);
			this.label9.TabIndex = 19;
			this.label9.Text = "qq：";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(207)), ((System.Byte)(239)), ((System.Byte)(247)));
			this.label10.Location = new System.Drawing.Point(4, 198);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(65, 12);
			this.label10.TabIndex = 21;
			this.label10.Text = "所在省市：";
			this.label10.Click += new System.EventHandler(this.label10_Click);
			// 
			// cmb_region1
			// 
			this.cmb_region1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_region1.FormattingEnabled = true;
			this.cmb_region1.Location = new System.Drawing.Point(111, 195);
			this.cmb_region1.Name = "cmb_region1";
			this.cmb_region1.Size = new System.Drawing.Size(86, 20);
			this.cmb_region1.TabIndex = 6;
			// 
			// txb_zcode
			// 
			this.txb_zcode.Location = new System.Drawing.Point(111, 245);
			this.txb_zcode.Name = "txb_zcode";
			this.txb_zcode.Size = new System.Drawing.Size(261, 21);
			this.txb_zcode.TabIndex = 9;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(226)), ((System.Byte)(240)));
			this.label12.Location = new System.Drawing.Point(28, 249);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(41, 12);
			this.label12.TabIndex = 25;
			this.label12.Text = "邮编：";
			// 
			// cmb_region2
			// 
			this.cmb_region2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_region2.FormattingEnabled = true;
			this.cmb_region2.Location = new System.Drawing.Point(203, 195);
			this.cmb_region2.Name = "cmb_region2";
			this.cmb_region2.Size = new System.Drawing.Size(86, 20);
			this.cmb_region2.TabIndex = 7;
			// 
			// txb_c_id
			// 
			this.txb_c_id.Location = new System.Drawing.Point(111, 34);
			this.txb_c_id.Name = "txb_c_id";
			this.txb_c_id.Size = new System.Drawing.Size(261, 21);
			this.txb_c_id.TabIndex = 1;
			this.txb_c_id.Text = "";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(16, 41);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(53, 12);
			this.label11.TabIndex = 28;
			this.label11.Text = "用户号：";
			// 
			// txb_email
			// 
			this.txb_email.Location = new System.Drawing.Point(111, 143);
			this.txb_email.Name = "txb_email";
			this.txb_email.Size = new System.Drawing.Size(261, 21);
			this.txb_email.TabIndex = 4;
			this.txb_email.Text = "";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(22, 146);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(47, 12);
			this.label13.TabIndex = 30;
			this.label13.Text = "email：";
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
			this.linkLabel1.Location = new System.Drawing.Point(272, 304);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(95, 12);
			this.linkLabel1.TabIndex = 31;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = "www.exam-vendor.example";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.BackColor = System.Drawing.Color.Transparent;
			this.label14.Location = new System.Drawing.Point(28, 335);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(209, 12);
			this.label14.TabIndex = 32;
			this.label14.Text = "或拨打我们的客服电话：400-000-0000";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.ForeColor = System.Drawing.Color.Red;
			this.label15.Location = new System.Drawing.Point(379, 38);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(11, 12);
			this.label15.TabIndex = 33;
			this.label15.Text = "*";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.ForeColor = System.Drawing.Color.Red;
			this.label16.Location = new System.Drawing.Point(379, 92);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(11, 12);
			this.label16.TabIndex = 34;
			this.label16.Text = "*";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.ForeColor = System.Drawing.Color.Red;
			this.label17.Location = new System.Drawing.Point(379, 121);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(11, 12);
			this.label17.TabIndex = 35;
			this.label17.Text = "*";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.ForeColor = System.Drawing.Color.Red;
			this.label18.Location = new System.Drawing.Point(379, 146);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(11, 12);
			this.label18.TabIndex = 36;
			this.label18.Text = "*";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(243)), ((System.Byte)(255)));
			this.label19.ForeColor = System.Drawing.Color.Red;
			this.label19.Location = new System.Drawing.Point(379, 198);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(11, 12);
			this.label19.TabIndex = 37;
			this.label19.Text = "*";
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.ForeColor = System.Drawing.Color.Red;
			this.label21.Location = new System.Drawing.Point(379, 65);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(11, 12);
			this.label21.TabIndex = 39;
			this.label21.Text = "*";
			// 
			// FrmReg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = DravaTo.Properties.Resources.bg;
			this.ClientSize = new System.Drawing.Size(421, 433);
			this.Controls.Add(this.label21);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.txb_email);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.txb_c_id);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.cmb_region2);
			this.Controls.Add(this.txb_zcode);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.cmb_region1);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.txb_qq);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.txb_mobile);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.txb_sn);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txb_mcode);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txb_name);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txb_addr);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmReg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "产品注册";
			this.Load += new System.EventHandler(this.FrmReg_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Runs once when the form loads, before the user can interact with it.
		/// </summary>
		private void FrmReg_Load(object sender, System.EventArgs e)
		{
			// GetUpperBound(0) is the last row index, so the <= bound covers every province in
			// array order.
			for( int i = 0; i <= region_1.GetUpperBound(0); i++)
			{
				cmb_region1.Items.Add(region_1[i,1]);
			}

			// The handler is attached only after the province list is filled. Until the user picks
			// a province, cmb_region2 stays empty, so registration cannot pass the region check.
			cmb_region1.SelectedIndexChanged+=new EventHandler(cmb_region1_SelectedIndexChanged);
			// Shown so the user can quote it. button1_Click calls GenMCode again for the value it
			// actually stores.
			txb_mcode.Text = FensaRa.SN.GenMCode();
		}

		/// <summary>
		/// Rebuilds the city list for the chosen province. For example, choosing "河北省" finds code
		/// "130000" and prefix "13", and adds every region_2 row whose code starts with "13" (石家庄,
		/// 唐山 and so on) in table order.
		/// </summary>
		private void cmb_region1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Cleared first so that cities from the previously chosen province never remain in the
			// list.
			cmb_region2.Items.Clear();
			if( cmb_region1.SelectedItem != null)
			{
				string cmbItem = cmb_region1.SelectedItem.ToString();
				string sPrefix = "";
				// Looks the code up by display name. If no name matched, sPrefix stays empty and
				// the city list stays empty.
				for( int i = 0; i <= region_1.GetUpperBound(0); i++)
				{
					if( cmbItem == region_1[i,1])
						sPrefix = region_1[i,0];
				}

				if( sPrefix != "")
				{
					for( int i = 0; i <= region_2.GetUpperBound(0); i++)
					{
						string sCode = region_2[i,0];
						// Both codes are six characters long, so Substring(0,2) cannot go out of
						// range for the shown tables. Choosing "重庆市" (prefix "50") yields both 重庆
						// and 黔江土家族苗族自治县.
						if(sPrefix.Substring(0,2)==sCode.Substring(0,2))
						{
							cmb_region2.Items.Add(region_2[i,1]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Validates the inputs, then registers. Each failed check shows one message and returns
		/// without saving anything. The address, QQ and postcode fields are optional, and the
		/// postcode is read but never stored.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			MySettings cc = new MySettings();
			// All fields are trimmed, so input made only of spaces counts as empty.
			string c_id = txb_c_id.Text.Trim();
			string name = txb_name.Text.Trim();
			string mobile = txb_mobile.Text.Trim();
			string qq = txb_qq.Text.Trim();
			string region1 = cmb_region1.Text.Trim();
			string region2 = cmb_region2.Text.Trim();
			string addr = txb_addr.Text.Trim();
			string zcode = txb_zcode.Text.Trim();
			string sn = txb_sn.Text.Trim();
			string email = txb_email.Text.Trim();

			//c_id不能为空
			if (c_id == "")
			{
				MessageBox.Show("用户号不能为空!");
				return;
			}
			//姓名不能为空
			if (name == "")
			{
				MessageBox.Show("姓名不能为空!");
				return;
			}
			//电话不能为空
			if ( mobile == "")
			{
				MessageBox.Show("电话不能为空!");
				return;
			}
			//电话至少6位
			if (mobile.Length < 6)
			{
				MessageBox.Show("电话至少6位");
				return;
			}
			//电话验证
			System.Text.RegularExpressions.Regex reg_mobile = new System.Text.RegularExpressions.Regex("^[\\d-]+$");
			
			// Allows only digits and hyphens, after the length check. For example, "010-12345"
			// passes, "12345" fails the length check, and "abc123" fails here.
			if(!reg_mobile.IsMatch(mobile))
			{
				MessageBox.Show("电话格式错误");
				return;
			}

			//地区不能为空
			if (region1 == "" || region2 == "")
			{
				// cmb_region1 and cmb_region2 are DropDownList combos, so their Text is empty
				// until an item is chosen.
				MessageBox.Show("请选择地区!");
				return;
			}

			//序列号不能为空
			if (sn == "")
			{
				MessageBox.Show("请输入序列号!");
				return;
			}

			//email不能为空
			if ( email == "")
			{
				MessageBox.Show("请输入邮箱!");
				return;
			}
			//email验证
			System.Text.RegularExpressions.Regex reg_email = new System.Text.RegularExpressions.Regex(@"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");

			if (!reg_email.IsMatch(email))
			{
				MessageBox.Show("请输入合法的电子邮箱地址!");
				return;
			}

			// Settings are filled in before the server is contacted, so the same cc object serves
			// both the offline path and the online path.
			FensaRa.Db db = new FensaRa.Db();

			//-----保存设置
			cc.sn = sn;
			// Binds the saved registration to this machine's code. The online path compares this
			// value with the code stored for the serial.
			cc.m_code = FensaRa.SN.GenMCode();
			cc.customer.c_id = c_id;
			cc.customer.name = name;
			cc.customer.mobile = mobile;
			cc.customer.email = email;
			cc.customer.addr = addr;
			cc.customer.qq = qq;
			cc.customer.region1 = region1;
			cc.customer.region2 = region2;

			//判定连接数据库失败
			if (db.SelectDateNow() == System.DateTime.MinValue)
			{
				// Reached when SelectDateNow returned DateTime.MinValue, which this code treats as
				// having no server connection.
				MessageBox.Show("无法连接到服务器，将进行本地注册。");

				//验证序列号
				FensaRa.SerialKey _serialKey = new FensaRa.SerialKey();
                
				// Only a serial that passes the local test is saved offline. If the test fails, no
				// message is shown and control continues to the database lookup below.
				if (_serialKey.TestSerialKey (sn))
				{
					MySettings.Save(cc);
					MessageBox.Show("注册成功!");
					Succ=true;
					Close();
					return;
				}
			}

			//查询序列号
			FensaRa.CSN csn = db.SelectCsn(sn);

			// A null result means the serial was not found in the database, and nothing is saved.
			if (csn == null)
			{
				MessageBox.Show("注册号不存在!");
				return;
			}

			// The serial's two categories are copied into the settings and also used as lookup
			// keys in the checks below.
			cc.category1 = csn.category1;
			cc.category2 = csn.category2;

			// Registration goes ahead only if the user number, both categories and the serial
			// match together. Any mismatch, or a serial bound to another machine, ends at the
			// "user number does not exist" message.
			if (db.SelectCheckCsn(c_id, csn.category1, csn.category2, sn))
			{
				string mcode = db.SelectCsnMcode(c_id, csn.category1, csn.category2, sn);
				// An empty machine code means the serial is not yet bound to any machine. A
				// matching code means this same machine is registering again.
				if (mcode == cc.m_code || mcode == "")
				{
					// The settings are saved before the server updates run, so a failure during
					// UpdateCustomer cannot undo the local registration.
					MySettings.Save(cc);
					MessageBox.Show("注册成功");
					db.UpdateCustomer(c_id, name, null, mobile, email, addr, qq, null, region1, region2);

					// The serial is bound to this machine only on its first use, so later
					// registrations from another machine fail the comparison above.
					if (mcode == "")
					{
						db.UpdateCsnMCode(c_id, cc.m_code);
					}

					Succ=true;
					Close();
					return;
				}
			}
			// Shown for every online failure after the serial was found, whether the cause is a
			// user-number mismatch or a machine-code mismatch.
			MessageBox.Show("该用户号不存在");
		}
 
		public event EventHandler onRegSucc;//声明一个事件变量onRegSucc

		/// <summary>
		/// Closes the form without registering, so Succ stays false.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void label5_Click(object sender, System.EventArgs e)
		{
		
		}

		private void label10_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Starts Internet Explorer with the same address that the link label shows.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Process.Start("IExplore.exe", "www.exam-vendor.example");
		}
	}
}
