/*
 * Shows a fixed-size About window for a licensed component. The constructor stores the component
 * and builds the controls. The Load handler then fills them in. Loading throws
 * NotSupportedException unless the component's type passes DisposableObject.HasSamePublicKey and
 * has a license. It then reads the version from the component's assembly, names from the license,
 * registration details from the registry and captions from SR. Headers with blank captions are
 * hidden along with their values. The form starts fully transparent and a timer raises its
 * opacity, while the Layout handler keeps the footer labels and links in one row.
 */
using Infragistics.UltraChart.Resources;

using Microsoft.Win32;
using ProductType = Infragistics.Shared.ProductType;

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;



namespace Infragistics.Win.UltraWinChart.WinChartHelper.Shared
{
	#region AboutDialog

	/// <summary>
	/// Hidden from editor member lists by EditorBrowsableState.Never. It is sealed, so it is used
	/// only as shown here.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public sealed class AboutDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Label lblProductName;
		private System.Windows.Forms.Label lblComponentName;
		/// <summary>
		/// Stored by the constructor and read only in About_Load. A null component fails there when
		/// GetType is called, not at construction.
		/// </summary>
		private IUltraLicensedComponent licensedComponent;

		/// <summary>
		/// Opened by the first footer link regardless of the link's display text, so changing
		/// linkLabel1.Text alone does not change the target.
		/// </summary>
		private readonly String defaultInfragisticsURL = "http://www.vendor.example";
		private System.Windows.Forms.Label lblProductKey;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label lblCompanyName;
		private System.Windows.Forms.Label lblCommentsTitle;
		private System.Windows.Forms.Label lblComment1Title;
		private System.Windows.Forms.Label lblComment2Title;
		private System.Windows.Forms.Label lblComment2Text;
		private System.Windows.Forms.Label lblComment3Text;
		private System.Windows.Forms.Label lblComment1Text;
		private System.Windows.Forms.Label lblComment3Title;
		private System.Windows.Forms.Label lblCommentsSummary;
		private System.Windows.Forms.Label lblComment1Bullet;
		private System.Windows.Forms.Label lblComment2Bullet;
		private System.Windows.Forms.Label lblComment3Bullet;
		private System.Windows.Forms.Label labelProductInformationHeader;
		private System.Windows.Forms.Label labelProductKeyHeader;
		private System.Windows.Forms.Label labelRegisteredToHeader;
		private System.Windows.Forms.Label labelVersionHeader;
		private System.Windows.Forms.Label labelStatusHeader;
		private System.Windows.Forms.Label labelVisitUsAt;
		private System.Windows.Forms.Panel panelProductInformation;
		private System.Windows.Forms.Panel panelHeader;
		private System.Windows.Forms.LinkLabel linkLabelSecondary;
        private System.Windows.Forms.Label lblSecondaryLink;
        /// <summary>
        /// Created fresh by each FadeIn call and disposed by its own tick handler once the form is
        /// opaque.
        /// </summary>
        private Timer fadeInTimer;

		public AboutDialog( IUltraLicensedComponent licensedComponent )
		{
			// Assigned before InitializeComponent, though nothing reads it until the Load event
			// fires.
			this.licensedComponent = licensedComponent;
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Methods

		/// <summary>
		/// Builds every control with placeholder texts such as "Feature 1" and "N/A". Most are
		/// overwritten in About_Load. Because cmdOK has DialogResult.OK and is the AcceptButton,
		/// Enter closes the dialog with an OK result.
		/// </summary>
		private void InitializeComponent()
		{
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
         this.cmdOK = new System.Windows.Forms.Button();
         this.panelHeader = new System.Windows.Forms.Panel();
         this.lblComponentName = new System.Windows.Forms.Label();
         this.lblProductName = new System.Windows.Forms.Label();
         this.linkLabel1 = new System.Windows.Forms.LinkLabel();
         this.lblCommentsTitle = new System.Windows.Forms.Label();
         this.lblComment2Text = new System.Windows.Forms.Label();
         this.lblComment3Text = new System.Windows.Forms.Label();
         this.lblComment1Text = new System.Windows.Forms.Label();
         this.lblCommentsSummary = new System.Windows.Forms.Label();
         this.lblComment1Title = new System.Windows.Forms.Label();
         this.lblComment2Title = new System.Windows.Forms.Label();
         this.lblComment3Title = new System.Windows.Forms.Label();
         this.panelProductInformation = new System.Windows.Forms.Panel();
         this.labelProductInformationHeader = new System.Windows.Forms.Label();
         this.labelProductKeyHeader = new System.Windows.Forms.Label();
         this.lblProductKey = new System.Windows.Forms.Label();
         this.labelRegisteredToHeader = new System.Windows.Forms.Label();
         this.lblUserName = new System.Windows.Forms.Label();
         this.labelVersionHeader = new System.Windows.Forms.Label();
         this.lblVersion = new System.Windows.Forms.Label();
         this.lblStatus = new System.Windows.Forms.Label();
         this.labelStatusHeader = new System.Windows.Forms.Label();
         this.lblCompanyName = new System.Windows.Forms.Label();
         this.labelVisitUsAt = new System.Windows.Forms.Label();
         this.lblComment1Bullet = new System.Windows.Forms.Label();
         this.lblComment2Bullet = new System.Windows.Forms.Label();
         this.lblComment3Bullet = new System.Windows.Forms.Label();
         this.lblSecondaryLink = new System.Windows.Forms.Label();
         this.linkLabelSecondary = new System.Windows.Forms.LinkLabel();
         this.panelHeader.SuspendLayout();
         this.panelProductInformation.SuspendLayout();
         this.SuspendLayout();
         // 
         // cmdOK
         // 
         this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.cmdOK.BackColor = System.Drawing.Color.Transparent;
         this.cmdOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdOK.BackgroundImage")));
         this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
         this.cmdOK.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.cmdOK.ForeColor = System.Drawing.Color.White;
         this.cmdOK.Location = new System.Drawing.Point(472, 353);
         this.cmdOK.Name = "cmdOK";
         this.cmdOK.Size = new System.Drawing.Size(77, 24);
         this.cmdOK.TabIndex = 1;
         this.cmdOK.Text = "OK";
         this.cmdOK.UseVisualStyleBackColor = false;
         this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
         // 
         // panelHeader
         // 
         this.panelHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
         this.panelHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelHeader.BackgroundImage")));
         this.panelHeader.Controls.Add(this.lblComponentName);
         this.panelHeader.Controls.Add(this.lblProductName);
         this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
         this.panelHeader.Location = new System.Drawing.Point(0, 0);
         this.panelHeader.Name = "panelHeader";
         this.panelHeader.Size = new System.Drawing.Size(562, 87);
         this.panelHeader.TabIndex = 0;
         this.panelHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
         // 
         // lblComponentName
         // 
         this.lblComponentName.BackColor = System.Drawing.Color.Transparent;
         this.lblComponentName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblComponentName.ForeColor = System.Drawing.Color.White;
         this.lblComponentName.Location = new System.Drawing.Point(14, 43);
         this.lblComponentName.Name = "lblComponentName";
         this.lblComponentName.Size = new System.Drawing.Size(426, 24);
         this.lblComponentName.TabIndex = 2;
         this.lblComponentName.Text = "Component Name";
         this.lblComponentName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
         // 
         // lblProductName
         // 
         this.lblProductName.BackColor = System.Drawing.Color.Transparent;
         this.lblProductName.Font = new System.Drawing.Font("Arial", 17F, System.Drawing.FontStyle.Bold);
         this.lblProductName.ForeColor = System.Drawing.Color.White;
         this.lblProductName.Location = new System.Drawing.Point(11, 6);
         this.lblProductName.Name = "lblProductName";
         this.lblProductName.Size = new System.Drawing.Size(499, 33);
         this.lblProductName.TabIndex = 1;
         this.lblProductName.Text = "Product Name";
         // 
         // linkLabel1
         // 
         this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.linkLabel1.AutoSize = true;
         this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
         this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.linkLabel1.ForeColor = System.Drawing.Color.Black;
         this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(180)))), ((int)(((byte)(239)))));
         this.linkLabel1.Location = new System.Drawing.Point(84, 357);
         this.linkLabel1.Name = "linkLabel1";
         this.linkLabel1.Size = new System.Drawing.Size(141, 13);
         this.linkLabel1.TabIndex = 4;
         this.linkLabel1.TabStop = true;
         this.linkLabel1.Text = "http://www.vendor.example";
         this.linkLabel1.VisitedLinkColor = System.Drawing.Color.Cyan;
         this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
         this.linkLabel1.MouseEnter += new System.EventHandler(this.linkLabel1_MouseEnter);
         this.linkLabel1.MouseLeave += new System.EventHandler(this.linkLabel1_MouseLeave);
         // 
         // lblCommentsTitle
         // 
         this.lblCommentsTitle.BackColor = System.Drawing.Color.Transparent;
         this.lblCommentsTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblCommentsTitle.ForeColor = System.Drawing.Color.Black;
         this.lblCommentsTitle.Location = new System.Drawing.Point(14, 100);
         this.lblCommentsTitle.Name = "lblCommentsTitle";
         this.lblCommentsTitle.Size = new System.Drawing.Size(387, 36);
         this.lblCommentsTitle.TabIndex = 7;
         this.lblCommentsTitle.Text = "All Infragistics WinForms components include support for:";
         // 
         // lblComment2Text
         // 
         this.lblComment2Text.BackColor = System.Drawing.Color.Transparent;
         this.lblComment2Text.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblComment2Text.ForeColor = System.Drawing.Color.Black;
         this.lblComment2Text.Location = new System.Drawing.Point(200, 200);
         this.lblComment2Text.Name = "lblComment2Text";
         this.lblComment2Text.Size = new System.Drawing.Size(192, 46);
         this.lblComment2Text.TabIndex = 7;
         this.lblComment2Text.Text = "this is a multi-line description for feature 2 (up to 3 lines of text)";
         this.lblComment2Text.MouseEnter += new System.EventHandler(this.lblComment2Text_MouseEnter);
         this.lblComment2Text.MouseLeave += new System.EventHandler(this.lblComment2Text_MouseLeave);
         // 
         // lblComment3Text
         // 
         this.lblComment3Text.BackColor = System.Drawing.Color.Transparent;
         this.lblComment3Text.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblComment3Text.ForeColor = System.Drawing.Color.Black;
         this.lblComment3Text.Location = new System.Drawing.Point(200, 255);
         this.lblComment3Text.Name = "lblComment3Text";
         this.lblComment3Text.Size = new System.Drawing.Size(192, 46);
         this.lblComment3Text.TabIndex = 7;
         this.lblComment3Text.Text = "this is a multi-line description for feature 3 (up to 3 lines of text)";
         this.lblComment3Text.MouseEnter += new System.EventHandler(this.lblComment3Text_MouseEnter);
         this.lblComment3Text.MouseLeave += new System.EventHandler(this.lblComment3Text_MouseLeave);
         // 
         // lblComment1Text
         // 
         this.lblComment1Text.BackColor = System.Drawing.Color.Transparent;
         this.lblComment1Text.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblComment1Text.ForeColor = System.Drawing.Color.Black;
         this.lblComment1Text.Location = new System.Drawing.Point(200, 144);
         this.lblComment1Text.Name = "lblComment1Text";
         this.lblComment1Text.Size = new System.Drawing.Size(192, 46);
         this.lblComment1Text.TabIndex = 7;
         this.lblComment1Text.Text = "this is a multi-line description for feature 1.  (up to 3 lines of text)";
         this.lblComment1Text.MouseEnter += new System.EventHandler(this.lblComment1Text_MouseEnter);
         this.lblComment1Text.MouseLeave += new System.EventHandler(this.lblComment1Text_MouseLeave);
         // 
         // lblCommentsSummary
         // 
         this.lblCommentsSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.lblCommentsSummary.BackColor = System.Drawing.Color.Transparent;
         this.lblCommentsSummary.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblCommentsSummary.ForeColor = System.Drawing.Color.Black;
         this.lblCommentsSummary.Location = new System.Drawing.Point(14, 261);
         this.lblCommentsSummary.Name = "lblCommentsSummary";
         this.lblCommentsSummary.Size = new System.Drawing.Size(387, 64);
         this.lblCommentsSummary.TabIndex = 7;
         this.lblCommentsSummary.Text = resources.GetString("lblCommentsSummary.Text");
         // 
         // lblComment1Title
         // 
         this.lblComment1Title.BackColor = System.Drawing.Color.Transparent;
         this.lblComment1Title.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblComment1Title.ForeColor = System.Drawing.Color.Black;
         this.lblComment1Title.Location = new System.Drawing.Point(47, 145);
         this.lblComment1Title.Name = "lblComment1Title";
         this.lblComment1Title.Size = new System.Drawing.Size(144, 37);
         this.lblComment1Title.TabIndex = 7;
         this.lblComment1Title.Text = "Feature 1";
         this.lblComment1Title.MouseEnter += new System.EventHandler(this.lblComment1Title_MouseEnter);
         this.lblComment1Title.MouseLeave += new System.EventHandler(this.lblComment1Title_MouseLeave);
         // 
         // lblComment2Title
         // 
         this.lblComment2Title.BackColor = System.Drawing.Color.Transparent;
         this.lblComment2Title.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblComment2Title.ForeColor = System.Drawing.Color.Black;
         this.lblComment2Title.Location = new System.Drawing.Point(47, 201);
         this.lblComment2Title.Name = "lblComment2Title";
         this.lblComment2Title.Size = new System.Drawing.Size(144, 37);
         this.lblComment2Title.TabIndex = 7;
         this.lblComment2Title.Text = "Feature 2";
         this.lblComment2Title.MouseEnter += new System.EventHandler(this.lblComment2Title_MouseEnter);
         this.lblComment2Title.MouseLeave += new System.EventHandler(this.lblComment2Title_MouseLeave);
         // 
         // lblComment3Title
         // 
         this.lblComment3Title.BackColor = System.Drawing.Color.Transparent;
         this.lblComment3Title.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblComment3Title.ForeColor = System.Drawing.Color.Black;
         this.lblComment3Title.Location = new System.Drawing.Point(46, 256);
         this.lblComment3Title.Name = "lblComment3Title";
         this.lblComment3Title.Size = new System.Drawing.Size(144, 37);
         this.lblComment3Title.TabIndex = 7;
         this.lblComment3Title.Text = "Feature 3";
         this.lblComment3Title.MouseEnter += new System.EventHandler(this.lblComment3Title_MouseEnter);
         this.lblComment3Title.MouseLeave += new System.EventHandler(this.lblComment3Title_MouseLeave);
         // 
         // panelProductInformation
         // 
         this.panelProductInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.panelProductInformation.BackColor = System.Drawing.Color.Transparent;
         this.panelProductInformation.Controls.Add(this.labelProductInformationHeader);
         this.panelProductInformation.Controls.Add(this.labelProductKeyHeader);
         this.panelProductInformation.Controls.Add(this.lblProductKey);
         this.panelProductInformation.Controls.Add(this.labelRegisteredToHeader);
         this.panelProductInformation.Controls.Add(this.lblUserName);
         this.panelProductInformation.Controls.Add(this.labelVersionHeader);
         this.panelProductInformation.Controls.Add(this.lblVersion);
         this.panelProductInformation.Controls.Add(this.lblStatus);
         this.panelProductInformation.Controls.Add(this.labelStatusHeader);
         this.panelProductInformation.Controls.Add(this.lblCompanyName);
         this.panelProductInformation.Location = new System.Drawing.Point(301, 106);
         this.panelProductInformation.Name = "panelProductInformation";
         this.panelProductInformation.Size = new System.Drawing.Size(249, 281);
         this.panelProductInformation.TabIndex = 9;
         this.panelProductInformation.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
         // 
         // labelProductInformationHeader
         // 
         this.labelProductInformationHeader.BackColor = System.Drawing.Color.Transparent;
         this.labelProductInformationHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelProductInformationHeader.ForeColor = System.Drawing.Color.Black;
         this.labelProductInformationHeader.Location = new System.Drawing.Point(10, 9);
         this.labelProductInformationHeader.Name = "labelProductInformationHeader";
         this.labelProductInformationHeader.Size = new System.Drawing.Size(211, 19);
         this.labelProductInformationHeader.TabIndex = 7;
         this.labelProductInformationHeader.Text = "Product Information";
         // 
         // labelProductKeyHeader
         // 
         this.labelProductKeyHeader.BackColor = System.Drawing.Color.Transparent;
         this.labelProductKeyHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelProductKeyHeader.ForeColor = System.Drawing.Color.Black;
         this.labelProductKeyHeader.Location = new System.Drawing.Point(10, 110);
         this.labelProductKeyHeader.Name = "labelProductKeyHeader";
         this.labelProductKeyHeader.Size = new System.Drawing.Size(172, 18);
         this.labelProductKeyHeader.TabIndex = 7;
         this.labelProductKeyHeader.Text = "PRODUCT KEY";
         // 
         // lblProductKey
         // 
         this.lblProductKey.BackColor = System.Drawing.Color.Transparent;
         this.lblProductKey.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblProductKey.ForeColor = System.Drawing.Color.Black;
         this.lblProductKey.Location = new System.Drawing.Point(19, 128);
         this.lblProductKey.Name = "lblProductKey";
         this.lblProductKey.Size = new System.Drawing.Size(221, 19);
         this.lblProductKey.TabIndex = 7;
         this.lblProductKey.Text = "N/A";
         // 
         // labelRegisteredToHeader
         // 
         this.labelRegisteredToHeader.BackColor = System.Drawing.Color.Transparent;
         this.labelRegisteredToHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelRegisteredToHeader.ForeColor = System.Drawing.Color.Black;
         this.labelRegisteredToHeader.Location = new System.Drawing.Point(10, 147);
         this.labelRegisteredToHeader.Name = "labelRegisteredToHeader";
         this.labelRegisteredToHeader.Size = new System.Drawing.Size(172, 18);
         this.labelRegisteredToHeader.TabIndex = 7;
         this.labelRegisteredToHeader.Text = "REGISTERED TO";
         // 
         // lblUserName
         // 
         this.lblUserName.BackColor = System.Drawing.Color.Transparent;
         this.lblUserName.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblUserName.ForeColor = System.Drawing.Color.Black;
         this.lblUserName.Location = new System.Drawing.Point(19, 165);
         this.lblUserName.Name = "lblUserName";
         this.lblUserName.Size = new System.Drawing.Size(221, 19);
         this.lblUserName.TabIndex = 7;
         this.lblUserName.Text = "N/A";
         // 
         // labelVersionHeader
         // 
         this.labelVersionHeader.BackColor = System.Drawing.Color.Transparent;
         this.labelVersionHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelVersionHeader.ForeColor = System.Drawing.Color.Black;
         this.labelVersionHeader.Location = new System.Drawing.Point(10, 74);
         this.labelVersionHeader.Name = "labelVersionHeader";
         this.labelVersionHeader.Size = new System.Drawing.Size(172, 18);
         this.labelVersionHeader.TabIndex = 7;
         this.labelVersionHeader.Text = "VERSION";
         // 
         // lblVersion
         // 
         this.lblVersion.BackColor = System.Drawing.Color.Transparent;
         this.lblVersion.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblVersion.ForeColor = System.Drawing.Color.Black;
         this.lblVersion.Location = new System.Drawing.Point(19, 92);
         this.lblVersion.Name = "lblVersion";
         this.lblVersion.Size = new System.Drawing.Size(221, 19);
         this.lblVersion.TabIndex = 7;
         this.lblVersion.Text = "9999.9999.9999.9999";
         // 
         // lblStatus
         // 
         this.lblStatus.BackColor = System.Drawing.Color.Transparent;
         this.lblStatus.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblStatus.ForeColor = System.Drawing.Color.Gray;
         this.lblStatus.Location = new System.Drawing.Point(19, 55);
         this.lblStatus.Name = "lblStatus";
         this.lblStatus.Size = new System.Drawing.Size(221, 19);
         this.lblStatus.TabIndex = 7;
         this.lblStatus.Text = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
         // 
         // labelStatusHeader
         // 
         this.labelStatusHeader.BackColor = System.Drawing.Color.Transparent;
         this.labelStatusHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelStatusHeader.ForeColor = System.Drawing.Color.Black;
         this.labelStatusHeader.Location = new System.Drawing.Point(10, 37);
         this.labelStatusHeader.Name = "labelStatusHeader";
         this.labelStatusHeader.Size = new System.Drawing.Size(172, 18);
         this.labelStatusHeader.TabIndex = 7;
         this.labelStatusHeader.Text = "STATUS";
         // 
         // lblCompanyName
         // 
         this.lblCompanyName.BackColor = System.Drawing.Color.Transparent;
         this.lblCompanyName.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblCompanyName.ForeColor = System.Drawing.Color.Black;
         this.lblCompanyName.Location = new System.Drawing.Point(19, 222);
         this.lblCompanyName.Name = "lblCompanyName";
         this.lblCompanyName.Size = new System.Drawing.Size(221, 18);
         this.lblCompanyName.TabIndex = 7;
         // 
         // labelVisitUsAt
         // 
         this.labelVisitUsAt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.labelVisitUsAt.AutoSize = true;
         this.labelVisitUsAt.BackColor = System.Drawing.Color.Transparent;
         this.labelVisitUsAt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.labelVisitUsAt.ForeColor = System.Drawing.Color.Black;
         this.labelVisitUsAt.Location = new System.Drawing.Point(17, 357);
         this.labelVisitUsAt.Name = "labelVisitUsAt";
         this.labelVisitUsAt.Size = new System.Drawing.Size(53, 13);
         this.labelVisitUsAt.TabIndex = 7;
         this.labelVisitUsAt.Text = "Visit us at";
         // 
         // lblComment1Bullet
         // 
         this.lblComment1Bullet.BackColor = System.Drawing.Color.DarkGray;
         this.lblComment1Bullet.ForeColor = System.Drawing.Color.Black;
         this.lblComment1Bullet.Location = new System.Drawing.Point(28, 149);
         this.lblComment1Bullet.Name = "lblComment1Bullet";
         this.lblComment1Bullet.Size = new System.Drawing.Size(9, 9);
         this.lblComment1Bullet.TabIndex = 11;
         // 
         // lblComment2Bullet
         // 
         this.lblComment2Bullet.BackColor = System.Drawing.Color.DarkGray;
         this.lblComment2Bullet.ForeColor = System.Drawing.Color.Black;
         this.lblComment2Bullet.Location = new System.Drawing.Point(28, 204);
         this.lblComment2Bullet.Name = "lblComment2Bullet";
         this.lblComment2Bullet.Size = new System.Drawing.Size(9, 9);
         this.lblComment2Bullet.TabIndex = 11;
         // 
         // lblComment3Bullet
         // 
         this.lblComment3Bullet.BackColor = System.Drawing.Color.DarkGray;
         this.lblComment3Bullet.ForeColor = System.Drawing.Color.Black;
         this.lblComment3Bullet.Location = new System.Drawing.Point(28, 260);
         this.lblComment3Bullet.Name = "lblComment3Bullet";
         this.lblComment3Bullet.Size = new System.Drawing.Size(9, 9);
         this.lblComment3Bullet.TabIndex = 11;
         // 
         // lblSecondaryLink
         // 
         this.lblSecondaryLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.lblSecondaryLink.AutoSize = true;
         this.lblSecondaryLink.BackColor = System.Drawing.Color.Transparent;
         this.lblSecondaryLink.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblSecondaryLink.ForeColor = System.Drawing.Color.Black;
         this.lblSecondaryLink.Location = new System.Drawing.Point(269, 357);
         this.lblSecondaryLink.Name = "lblSecondaryLink";
         this.lblSecondaryLink.Size = new System.Drawing.Size(53, 13);
         this.lblSecondaryLink.TabIndex = 12;
         this.lblSecondaryLink.Text = "Visit us at";
         // 
         // linkLabelSecondary
         // 
         this.linkLabelSecondary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
         this.linkLabelSecondary.AutoSize = true;
         this.linkLabelSecondary.BackColor = System.Drawing.Color.Transparent;
         this.linkLabelSecondary.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.linkLabelSecondary.ForeColor = System.Drawing.Color.Black;
         this.linkLabelSecondary.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(180)))), ((int)(((byte)(239)))));
         this.linkLabelSecondary.Location = new System.Drawing.Point(336, 357);
         this.linkLabelSecondary.Name = "linkLabelSecondary";
         this.linkLabelSecondary.Size = new System.Drawing.Size(141, 13);
         this.linkLabelSecondary.TabIndex = 13;
         this.linkLabelSecondary.TabStop = true;
         this.linkLabelSecondary.Text = "http://www.vendor.example";
         this.linkLabelSecondary.VisitedLinkColor = System.Drawing.Color.Cyan;
         this.linkLabelSecondary.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSecondary_LinkClicked);
         // 
         // AboutDialog
         // 
         this.AcceptButton = this.cmdOK;
         this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.ClientSize = new System.Drawing.Size(562, 390);
         this.Controls.Add(this.linkLabelSecondary);
         this.Controls.Add(this.lblSecondaryLink);
         this.Controls.Add(this.lblComment1Bullet);
         this.Controls.Add(this.panelProductInformation);
         this.Controls.Add(this.lblCommentsTitle);
         this.Controls.Add(this.linkLabel1);
         this.Controls.Add(this.cmdOK);
         this.Controls.Add(this.panelHeader);
         this.Controls.Add(this.lblComment2Text);
         this.Controls.Add(this.lblComment3Text);
         this.Controls.Add(this.lblComment1Text);
         this.Controls.Add(this.lblCommentsSummary);
         this.Controls.Add(this.lblComment1Title);
         this.Controls.Add(this.lblComment2Title);
         this.Controls.Add(this.lblComment3Title);
         this.Controls.Add(this.labelVisitUsAt);
         this.Controls.Add(this.lblComment2Bullet);
         this.Controls.Add(this.lblComment3Bullet);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "AboutDialog";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "About";
         this.Load += new System.EventHandler(this.About_Load);
         this.Paint += new System.Windows.Forms.PaintEventHandler(this.AboutDialog_Paint);
         this.Layout += new System.Windows.Forms.LayoutEventHandler(this.AboutDialog_Layout);
         this.panelHeader.ResumeLayout(false);
         this.panelProductInformation.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();

		}

		private void cmdOK_Click( object sender, System.EventArgs e )
		{
			Close();
		}

		private void linkLabel1_LinkClicked( object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e )
		{
			// Marking the link as visited switches it to the cyan VisitedLinkColor before the
			// browser starts.
			linkLabel1.LinkVisited = true;
			System.Diagnostics.Process.Start( defaultInfragisticsURL );
		}

		private void About_Load( object sender, System.EventArgs e )
		{

			// The license check runs before any label is touched, so a failed check leaves the
			// designer placeholders and the Load event propagates the exception.
			if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( licensedComponent.GetType() ) == false )
			{
				throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_0" ) );
			}

			UltraLicense license = licensedComponent.License;
			if ( license == null )
			{
				throw new NotSupportedException( SR.GetString( "LE_NotSupportedException_1" ) );
			}

			Assembly assembly = Assembly.GetAssembly( licensedComponent.GetType() );

			// The version comes from the component's own assembly, not from this dialog's
			// assembly.
			lblVersion.Text = assembly.GetName().Version.ToString();
			lblProductName.Text = license.ProductInfo.ProductName;
			lblComponentName.Text = license.ComponentName;
			this.Text = SR.GetString( "AboutDialogDialogTitle", license.ComponentName );

			// Order matters: InitializeLiterals runs last because it hides header and value pairs.
			// It must see the final header captions and the user name label's visibility.
			SetProductInformationLiterals( license );
			SetupComments( license );
			InitializeLiterals();
			// Opacity is set to zero before the timer starts so the first painted frame is
			// transparent.
			this.Opacity = 0;
			FadeIn();
		}

		/// <summary>
		/// Replaces the designer captions with localized ones. The hide checks must follow the
		/// caption assignments, because they test the header text that was just loaded.
		/// </summary>
		private void InitializeLiterals()
		{
			this.cmdOK.Text = SR.GetString( "AboutDialogOkCaption" );

			this.labelProductInformationHeader.Text = SR.GetString( "AboutDialogProductInformationHeader" );
			this.labelProductKeyHeader.Text = SR.GetString( "AboutDialogProductKeyHeader" );
			this.labelRegisteredToHeader.Text = SR.GetString( "AboutDialogRegisteredToHeader" );
			this.labelStatusHeader.Text = SR.GetString( "AboutDialogStatusHeader" );
			this.labelVersionHeader.Text = SR.GetString( "AboutDialogVersionHeader" );
			this.labelVisitUsAt.Text = SR.GetString( "AboutDialogVisitUsAtHeader" );

			this.lblSecondaryLink.Text = SR.GetString( "AboutDialogLink2Header" );
			this.linkLabelSecondary.Text = SR.GetString( "AboutDialogLink2URLDisplayText" );

			this.HideEmptyLabelControl( labelStatusHeader, lblStatus );
			this.HideEmptyLabelControl( labelVersionHeader, lblVersion );
			this.HideEmptyLabelControl( labelProductKeyHeader, lblProductKey );
			this.HideEmptyLabelControl( labelRegisteredToHeader, lblUserName );
			this.HideEmptyLabelControl( lblSecondaryLink, linkLabelSecondary );

			// The company name has no header of its own, so it is shown or hidden together with
			// the registered-to row.
			this.lblCompanyName.Visible = lblUserName.Visible;
		}

		/// <summary>
		/// Tests only the header's text. A header of "   " trims to length 0, so both labels are
		/// hidden. A blank value under a non-blank header stays visible. Labels are never re-shown
		/// here.
		/// </summary>
		private void HideEmptyLabelControl( Label labelHeader, Label labelValue )
		{
			string s = labelHeader.Text;
			if ( s == null || s.Trim().Length == 0 )
			{
				labelHeader.Visible = false;
				labelValue.Visible = false;
			}
		}

		private void FadeIn()
		{
			// Interval 100 ms with steps of 0.15 reaches full opacity after about seven ticks
			// (0.15 × 7 = 1.05), roughly 0.7 seconds.
			this.fadeInTimer = new Timer();
			this.fadeInTimer.Tick += new EventHandler( OnFadeInTimerTick );
			this.fadeInTimer.Interval = 100;
			this.fadeInTimer.Enabled = true;
		}

		private void OnFadeInTimerTick( object source, EventArgs e )
		{
			Opacity += .15;

			// Opacity cannot exceed 1, so the check uses >= and the timer stops itself on the tick
			// that reaches full opacity.
			if ( Opacity >= 1 )
			{
				fadeInTimer.Enabled = false;
				fadeInTimer.Tick -= new EventHandler( OnFadeInTimerTick );
				fadeInTimer.Dispose();
			}
		}

		private void SetupComments( UltraLicense license )
		{
			// Only the WinForms and WebForms product types get localized feature texts. Any other
			// type keeps the designer's "Feature 1" through "Feature 3" placeholders.
			switch ( license.ProductInfo.Type )
			{
				case ProductType.WinFormsComponent:
					lblCommentsTitle.Text = SR.GetString( "AboutDialogWinFormsCommentsTitle" );
					lblComment1Title.Text = SR.GetString( "AboutDialogWinFormsCommentsTitle1" );
					lblComment1Text.Text = SR.GetString( "AboutDialogWinFormsCommentsBody1" );
					lblComment2Title.Text = SR.GetString( "AboutDialogWinFormsCommentsTitle2" );
					lblComment2Text.Text = SR.GetString( "AboutDialogWinFormsCommentsBody2" );
					lblComment3Title.Text = SR.GetString( "AboutDialogWinFormsCommentsTitle3" );
					lblComment3Text.Text = SR.GetString( "AboutDialogWinFormsCommentsBody3" );
					lblCommentsSummary.Text = SR.GetString( "AboutDialogWinFormsCommentsSummary" );
					break;
				case ProductType.WebFormsComponent:
					lblCommentsTitle.Text = SR.GetString( "AboutDialogWebFormsCommentsTitle" );
					lblComment1Title.Text = SR.GetString( "AboutDialogWebFormsCommentsTitle1" );
					lblComment1Text.Text = SR.GetString( "AboutDialogWebFormsCommentsBody1" );
					lblComment2Title.Text = SR.GetString( "AboutDialogWebFormsCommentsTitle2" );
					lblComment2Text.Text = SR.GetString( "AboutDialogWebFormsCommentsBody2" );
					lblComment3Title.Text = SR.GetString( "AboutDialogWebFormsCommentsTitle3" );
					lblComment3Text.Text = SR.GetString( "AboutDialogWebFormsCommentsBody3" );
					lblCommentsSummary.Text = SR.GetString( "AboutDialogWebFormsCommentsSummary" );
					break;
			}
		}

		private void SetProductInformationLiterals( UltraLicense license )
		{
			// User name and key start as "N/A" and the company name starts empty. These starting
			// values double as "not yet found" markers for the registry loop below.
			string lKeyPurchaseAndSupport = "";
			string empty = "N/A";
			string userName = empty;
			string companyName = String.Empty;
			string key = empty;

			try
			{
				string subkey32 = @"Infragistics\NetAdvantage\CLR2x";
				string subkey64 = @"Infragistics\NetAdvantage\Net\CLR2x";
                string subkey64full = @"Infragistics\NetAdvantage\Net\Full\CLR2x";
                string subkey64asp = @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x";

                string[] subkeyArray = new string[] 
                {
                    subkey32, 
                    subkey64,
                    subkey64full,
                    subkey64asp
                };

                // The four subkeys are tried in array order under HKEY_CLASSES_ROOT, each with the
                // same version subkey appended. A field is filled only while it still equals its
                // starting value, so the first subkey that has a value wins.
                for (int i = 0; i < subkeyArray.Length; i++)
                {
                    RegistryKey hKey = Registry.ClassesRoot.OpenSubKey(subkeyArray[i] + "\\Version17.1");

                    if (hKey != null)
                    {
                        RegistryKey UserNameRK = hKey.OpenSubKey(@"UserName");
                        if (UserNameRK != null && userName == empty)
                        {
                            // GetValue("") reads the key's default value. A non-string result
                            // becomes null, which also no longer equals the marker, so later
                            // subkeys leave that field alone.
                            userName = UserNameRK.GetValue("") as string;
                        }

                        RegistryKey CompanyNameRK = hKey.OpenSubKey(@"CompanyName");
                        if (CompanyNameRK != null && companyName == String.Empty)
                        {
                            companyName = CompanyNameRK.GetValue("") as string;
                        }

                        RegistryKey keyRK = hKey.OpenSubKey(@"SerialNumber");
                        if (keyRK != null && key == empty)
                        {
                            key = keyRK.GetValue("") as string;
                        }
                    }
                }
				
				
			}
			catch ( Exception )
			{
			}

			// The status text is the same localized string whatever the registry lookup found.
			lKeyPurchaseAndSupport = SR.GetString( "AboutDialogLicenseDescriptionLicensed" );

			this.lblStatus.Text = lKeyPurchaseAndSupport;
			this.lblProductKey.Text = key;
			this.lblUserName.Text = userName;
			this.lblCompanyName.Text = companyName;

		}


		private void AboutDialog_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			
		}

		private void linkLabel1_MouseEnter(object sender, EventArgs e)
		{
			
		}

		private void linkLabel1_MouseLeave(object sender, EventArgs e)
		{
			
		}

		private void panel2_Paint(object sender, PaintEventArgs e)
		{
			
		}

		/// <summary>
		/// Each feature's title and text label both call the same HighlightComment method, passing
		/// true on enter and false on leave.
		/// </summary>
		private void lblComment1Title_MouseEnter(object sender, EventArgs e)
		{
			HighlightComment1( true );
		}

		private void lblComment1Title_MouseLeave(object sender, EventArgs e)
		{
			HighlightComment1( false );
		}

		private void HighlightComment1( bool turnOn )
		{
		}

		private void HighlightComment2( bool turnOn )
		{
		}

		private void HighlightComment3( bool turnOn )
		{
		}

		private void lblComment2Title_MouseEnter(object sender, EventArgs e)
		{
			HighlightComment2( true );
		}

		private void lblComment2Title_MouseLeave(object sender, EventArgs e)
		{
			HighlightComment2( false );
		}

		private void lblComment1Text_MouseEnter(object sender, EventArgs e)
		{
			HighlightComment1( true );
		}

		private void lblComment1Text_MouseLeave(object sender, EventArgs e)
		{
			HighlightComment1( false );
		}

		private void lblComment2Text_MouseEnter(object sender, EventArgs e)
		{
			HighlightComment2( true );
		}

		private void lblComment2Text_MouseLeave(object sender, EventArgs e)
		{
			HighlightComment2( false );
		}

		private void lblComment3Title_MouseEnter(object sender, EventArgs e)
		{
			HighlightComment3( true );
		}

		private void lblComment3Title_MouseLeave(object sender, EventArgs e)
		{
			HighlightComment3( false );
		}

		private void lblComment3Text_MouseEnter(object sender, EventArgs e)
		{
			HighlightComment3( true );
		}

		private void lblComment3Text_MouseLeave(object sender, EventArgs e)
		{
			HighlightComment3( false );
		}

		/// <summary>
		/// Lays the footer out as a row at the "Visit us at" label's top. Each link starts at the
		/// previous control's right edge, and the second caption starts 10 pixels after the first
		/// link. These controls are AutoSize, so localized text widths shift everything after them.
		/// For example, a caption at x=17 with width 53 puts linkLabel1 at x=70.
		/// </summary>
		private void AboutDialog_Layout(object sender, LayoutEventArgs e)
		{
			int top = labelVisitUsAt.Top;

			this.linkLabel1.Location = new Point( labelVisitUsAt.Right, top );
			this.lblSecondaryLink.Location = new Point( linkLabel1.Right + 10, top );
			this.linkLabelSecondary.Location = new Point( lblSecondaryLink.Right, top );
		}

		private void linkLabelSecondary_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			linkLabelSecondary.LinkVisited = true;
			// Opens the URL from the "AboutDialogLink2URL" resource, which is separate from the
			// "AboutDialogLink2URLDisplayText" caption shown on the link.
			System.Diagnostics.Process.Start( SR.GetString( "AboutDialogLink2URL" ) );
		}

		#endregion Methods 
	     
	}

	#endregion AboutDialog
}
