using System.Windows.Forms;
namespace TelroRel.User_Control
{
    partial class UserControlContactReflexClient 
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(User_Control.UserControlContactReflexClient));
this.label1 = new System.Windows.Forms.Label();
this.txt_NumBaseDeDonnee = new CalreVo.Controls.VSTextBox();
this.txt_NomMachine = new CalreVo.Controls.VSTextBox();
this.btn_Test = new System.Windows.Forms.Button();
this.txt_NumEnv = new CalreVo.Controls.VSTextBox();
this.txt_MotDePasse = new CalreVo.Controls.VSTextBox();
this.chk_Suspects = new System.Windows.Forms.CheckBox();
this.chk_Prospects = new System.Windows.Forms.CheckBox();
this.chk_Clients = new System.Windows.Forms.CheckBox();
this.chk_Founisseurs = new System.Windows.Forms.CheckBox();
this.chk_Partenaires = new System.Windows.Forms.CheckBox();
this.chk_Concurents = new System.Windows.Forms.CheckBox();
this.chk_SansSociete = new System.Windows.Forms.CheckBox();
this.rdo_TousContact = new System.Windows.Forms.RadioButton();
this.rdo_SocieteCommercial = new System.Windows.Forms.RadioButton();
this.rdo_Correspondant = new System.Windows.Forms.RadioButton();
this.label2 = new System.Windows.Forms.Label();
this.label3 = new System.Windows.Forms.Label();
this.txt_LoginCommercial = new System.Windows.Forms.TextBox();
this.txt_LoginCorrespondant = new System.Windows.Forms.TextBox();
this.SuspendLayout();
// 
// label1
// 
this.label1.AutoSize = true;
this.label1.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label1.Location = new System.Drawing.Point(13, 1);
this.label1.Name = "label1";
this.label1.Size = new System.Drawing.Size(259, 15);
this.label1.TabIndex = 37;
this.label1.Text = "Synchronisation des contacts avec ReflexClient";
// 
// txt_NumBaseDeDonnee
// 
this.txt_NumBaseDeDonnee.Autoscaling = true;
this.txt_NumBaseDeDonnee.BoxDataType = CalreVo.Controls.eTextBoxDataType.Numerical;
this.txt_NumBaseDeDonnee.BoxText = "1";
this.txt_NumBaseDeDonnee.BoxWidth = 40;
this.txt_NumBaseDeDonnee.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.txt_NumBaseDeDonnee.LabelText = "N° de la base de données : ";
this.txt_NumBaseDeDonnee.Location = new System.Drawing.Point(26, 54);
this.txt_NumBaseDeDonnee.MaxValue = 999;
this.txt_NumBaseDeDonnee.MinValue = 1;
this.txt_NumBaseDeDonnee.Name = "txt_NumBaseDeDonnee";
this.txt_NumBaseDeDonnee.Size = new System.Drawing.Size(186, 20);
this.txt_NumBaseDeDonnee.TabIndex = 1;
this.txt_NumBaseDeDonnee.Validated += new System.EventHandler(this.txt_NumBaseDeDonnee_Validated);
// 
// txt_NomMachine
// 
this.txt_NomMachine.Autoscaling = true;
this.txt_NomMachine.BoxWidth = 162;
this.txt_NomMachine.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
this.txt_NomMachine.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.txt_NomMachine.LabelText = "Nom de la machine :";
this.txt_NomMachine.Location = new System.Drawing.Point(26, 28);
this.txt_NomMachine.Name = "txt_NomMachine";
this.txt_NomMachine.Size = new System.Drawing.Size(307, 18);
this.txt_NomMachine.TabIndex = 0;
this.txt_NomMachine.Validated += new System.EventHandler(this.txt_NomMachine_Validated);
// 
// btn_Test
// 
this.btn_Test.Image = ((System.Drawing.Image)(resources.GetObject("btn_Test.Image")));
this.btn_Test.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
this.btn_Test.Location = new System.Drawing.Point(307, 103);
this.btn_Test.Name = "btn_Test";
this.btn_Test.Size = new System.Drawing.Size(168, 24);
this.btn_Test.TabIndex = 4;
this.btn_Test.Text = "Tester la connexion";
this.btn_Test.UseVisualStyleBackColor = true;
this.btn_Test.Click += new System.EventHandler(this.button1Test_Click);
// 
// txt_NumEnv
// 
this.txt_NumEnv.Autoscaling = true;
this.txt_NumEnv.BoxDataType = CalreVo.Controls.eTextBoxDataType.Numerical;
this.txt_NumEnv.BoxText = "1";
this.txt_NumEnv.BoxWidth = 40;
this.txt_NumEnv.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.txt_NumEnv.LabelText = "N° d’environnement :";
this.txt_NumEnv.Location = new System.Drawing.Point(26, 80);
this.txt_NumEnv.MaxValue = 999;
this.txt_NumEnv.MinValue = 1;
this.txt_NumEnv.Name = "txt_NumEnv";
this.txt_NumEnv.Size = new System.Drawing.Size(186, 20);
this.txt_NumEnv.TabIndex = 2;
this.txt_NumEnv.Validated += new System.EventHandler(this.txt_NumEnv_Validated);
// 
// txt_MotDePasse
// 
this.txt_MotDePasse.Autoscaling = true;
this.txt_MotDePasse.BoxWidth = 120;
this.txt_MotDePasse.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.txt_MotDePasse.LabelText = "Mot de passe « admin » :\t";
this.txt_MotDePasse.Location = new System.Drawing.Point(26, 106);
this.txt_MotDePasse.Name = "txt_MotDePasse";
this.txt_MotDePasse.PasswordChar = '*';
this.txt_MotDePasse.Size = new System.Drawing.Size(265, 20);
this.txt_MotDePasse.TabIndex = 3;
this.txt_MotDePasse.Validated += new System.EventHandler(this.txt_MotDePasse_Validated);
// 
// chk_Suspects
// 
this.chk_Suspects.AutoSize = true;
this.chk_Suspects.Location = new System.Drawing.Point(26, 159);
this.chk_Suspects.Name = "chk_Suspects";
this.chk_Suspects.Size = new System.Drawing.Size(70, 17);
this.chk_Suspects.TabIndex = 5;
this.chk_Suspects.Text = "Suspects";
this.chk_Suspects.UseVisualStyleBackColor = true;
// 
// chk_Prospects
// 
this.chk_Prospects.AutoSize = true;
this.chk_Prospects.Checked = true;
this.chk_Prospects.CheckState = System.Windows.Forms.CheckState.Checked;
this.chk_Prospects.Location = new System.Drawing.Point(102, 159);
this.chk_Prospects.Name = "chk_Prospects";
this.chk_Prospects.Size = new System.Drawing.Size(73, 17);
this.chk_Prospects.TabIndex = 6;
this.chk_Prospects.Text = "Prospects";
this.chk_Prospects.UseVisualStyleBackColor = true;
// 
// chk_Clients
// 
this.chk_Clients.AutoSize = true;
this.chk_Clients.Checked = true;
this.chk_Clients.CheckState = System.Windows.Forms.CheckState.Checked;
this.chk_Clients.Location = new System.Drawing.Point(181, 159);
this.chk_Clients.Name = "chk_Clients";
this.chk_Clients.Size = new System.Drawing.Size(57, 17);
this.chk_Clients.TabIndex = 7;
this.chk_Clients.Text = "Clients";
this.chk_Clients.UseVisualStyleBackColor = true;
// 
// chk_Founisseurs
// 
this.chk_Founisseurs.AutoSize = true;
this.chk_Founisseurs.Location = new System.Drawing.Point(244, 159);
this.chk_Founisseurs.Name = "chk_Founisseurs";
this.chk_Founisseurs.Size = new System.Drawing.Size(82, 17);
this.chk_Founisseurs.TabIndex = 8;
this.chk_Founisseurs.Text = "Founisseurs";
this.chk_Founisseurs.UseVisualStyleBackColor = true;
// 
// chk_Partenaires
// 
this.chk_Partenaires.AutoSize = true;
this.chk_Partenaires.Location = new System.Drawing.Point(332, 159);
this.chk_Partenaires.Name = "chk_Partenaires";
this.chk_Partenaires.Size = new System.Drawing.Size(79, 17);
this.chk_Partenaires.TabIndex = 9;
this.chk_Partenaires.Text = "Partenaires";
this.chk_Partenaires.UseVisualStyleBackColor = true;
// 
// chk_Concurents
// 
this.chk_Concurents.AutoSize = true;
this.chk_Concurents.Location = new System.Drawing.Point(417, 159);
this.chk_Concurents.Name = "chk_Concurents";
this.chk_Concurents.Size = new System.Drawing.Size(83, 17);
this.chk_Concurents.TabIndex = 10;
this.chk_Concurents.Text = "Concurrents";
this.chk_Concurents.UseVisualStyleBackColor = true;
// 
// chk_SansSociete
// 
this.chk_SansSociete.AutoSize = true;
this.chk_SansSociete.Location = new System.Drawing.Point(503, 159);
this.chk_SansSociete.Name = "chk_SansSociete";
this.chk_SansSociete.Size = new System.Drawing.Size(87, 17);
this.chk_SansSociete.TabIndex = 11;
this.chk_SansSociete.Text = "Sans société";
this.chk_SansSociete.UseVisualStyleBackColor = true;
// 
// rdo_TousContact
// 
this.rdo_TousContact.AutoSize = true;
this.rdo_TousContact.Checked = true;
this.rdo_TousContact.Location = new System.Drawing.Point(26, 202);
this.rdo_TousContact.Name = "rdo_TousContact";
this.rdo_TousContact.Size = new System.Drawing.Size(109, 17);
this.rdo_TousContact.TabIndex = 12;
this.rdo_TousContact.TabStop = true;
this.rdo_TousContact.Text = "Tous les contacts";
this.rdo_TousContact.UseVisualStyleBackColor = true;
this.rdo_TousContact.Click += new System.EventHandler(this.radioButtonTousContact_Click);
// 
// rdo_SocieteCommercial
// 
this.rdo_SocieteCommercial.AutoSize = true;
this.rdo_SocieteCommercial.Location = new System.Drawing.Point(26, 225);
this.rdo_SocieteCommercial.Name = "rdo_SocieteCommercial";
this.rdo_SocieteCommercial.Size = new System.Drawing.Size(330, 17);
this.rdo_SocieteCommercial.TabIndex = 13;
this.rdo_SocieteCommercial.Text = "Uniquement les contacts des sociétés suivies par le commercial :";
this.rdo_SocieteCommercial.UseVisualStyleBackColor = true;
this.rdo_SocieteCommercial.Click += new System.EventHandler(this.radioButtonSocieteComercial_Click);
// 
// rdo_Correspondant
// 
this.rdo_Correspondant.AutoSize = true;
this.rdo_Correspondant.Location = new System.Drawing.Point(26, 248);
this.rdo_Correspondant.Name = "rdo_Correspondant";
this.rdo_Correspondant.Size = new System.Drawing.Size(383, 17);
this.rdo_Correspondant.TabIndex = 15;
this.rdo_Correspondant.Text = "Uniquement les contacts des sociétés suivies par le correspondant interne  :";
this.rdo_Correspondant.UseVisualStyleBackColor = true;
this.rdo_Correspondant.Click += new System.EventHandler(this.radioButtonCorrespondant_Click);
// 
// label2
// 
this.label2.AutoSize = true;
this.label2.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label2.Location = new System.Drawing.Point(13, 138);
this.label2.Name = "label2";
this.label2.Size = new System.Drawing.Size(297, 15);
this.label2.TabIndex = 47;
this.label2.Text = "Définition de l’ensemble des contacts à synchroniser  ";
// 
// label3
// 
this.label3.AutoSize = true;
this.label3.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
this.label3.Location = new System.Drawing.Point(13, 184);
this.label3.Name = "label3";
this.label3.Size = new System.Drawing.Size(84, 15);
this.label3.TabIndex = 53;
this.label3.Text = "Synchroniser :";
// 
// txt_LoginCommercial
// 
this.txt_LoginCommercial.Location = new System.Drawing.Point(407, 224);
this.txt_LoginCommercial.Name = "txt_LoginCommercial";
this.txt_LoginCommercial.Size = new System.Drawing.Size(109, 20);
this.txt_LoginCommercial.TabIndex = 14;
this.txt_LoginCommercial.TextChanged += new System.EventHandler(this.textBoxCommercial_TextChanged);
// 
// txt_LoginCorrespondant
// 
this.txt_LoginCorrespondant.Location = new System.Drawing.Point(407, 247);
this.txt_LoginCorrespondant.Name = "txt_LoginCorrespondant";
this.txt_LoginCorrespondant.Size = new System.Drawing.Size(109, 20);
this.txt_LoginCorrespondant.TabIndex = 16;
this.txt_LoginCorrespondant.TextChanged += new System.EventHandler(this.textBoxCorrespondant_TextChanged);
// 
// UserControlContactReflexClient
// 
this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.Controls.Add(this.txt_LoginCorrespondant);
this.Controls.Add(this.txt_LoginCommercial);
this.Controls.Add(this.label3);
this.Controls.Add(this.rdo_Correspondant);
this.Controls.Add(this.rdo_SocieteCommercial);
this.Controls.Add(this.rdo_TousContact);
this.Controls.Add(this.chk_SansSociete);
this.Controls.Add(this.chk_Concurents);
this.Controls.Add(this.chk_Partenaires);
this.Controls.Add(this.chk_Founisseurs);
this.Controls.Add(this.chk_Clients);
this.Controls.Add(this.chk_Prospects);
this.Controls.Add(this.chk_Suspects);
this.Controls.Add(this.label2);
this.Controls.Add(this.txt_MotDePasse);
this.Controls.Add(this.txt_NumEnv);
this.Controls.Add(this.txt_NomMachine);
this.Controls.Add(this.txt_NumBaseDeDonnee);
this.Controls.Add(this.btn_Test);
this.Controls.Add(this.label1);
this.Name = "UserControlContactReflexClient";
this.Size = new System.Drawing.Size(653, 303);
this.ResumeLayout(false);
this.PerformLayout();

        }

        #endregion

        private Label label1;
        private CalreVo.Controls.VSTextBox txt_NumBaseDeDonnee;
        private CalreVo.Controls.VSTextBox txt_NomMachine;
        private Button btn_Test;
        private CalreVo.Controls.VSTextBox txt_NumEnv;
        private CalreVo.Controls.VSTextBox txt_MotDePasse;
        private CheckBox chk_Suspects;
        private CheckBox chk_Prospects;
        private CheckBox chk_Clients;
        private CheckBox chk_Founisseurs;
        private CheckBox chk_Partenaires;
        private CheckBox chk_Concurents;
        private CheckBox chk_SansSociete;
        private RadioButton rdo_TousContact;
        private RadioButton rdo_SocieteCommercial;
        private RadioButton rdo_Correspondant;
        private Label label2;
        private TextBox txt_LoginCommercial;
        private TextBox txt_LoginCorrespondant;
        private Label label3;
    }
}
