namespace VDS_Google
{
    partial class UserControlContactGoogle
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlContactGoogle));
            this.txt_Mdp = new CalreVo.Controls.VSTextBox();
            this.txt_NomAgenda = new CalreVo.Controls.VSEmailTextBox();
            this.btn_Test = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbo_ListeDossierContact = new CalreVo.Controls.VSComboBox();
            this.btn_Creer = new System.Windows.Forms.Button();
            this.pic_Aide = new System.Windows.Forms.PictureBox();
            this.lnk_Google_Service = new System.Windows.Forms.LinkLabel();
            this.txt_Id_Login = new CalreVo.Controls.VSTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Aide)).BeginInit();
            this.SuspendLayout();
            // 
            // txt_Mdp
            // 
            this.txt_Mdp.Autoscaling = true;
            this.txt_Mdp.BoxWidth = 160;
            this.txt_Mdp.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Mdp.LabelText = "Code Secret :";
            this.txt_Mdp.Location = new System.Drawing.Point(27, 71);
            this.txt_Mdp.Name = "txt_Mdp";
            this.txt_Mdp.PasswordChar = '*';
            this.txt_Mdp.Size = new System.Drawing.Size(265, 20);
            this.txt_Mdp.TabIndex = 2;
            // 
            // txt_NomAgenda
            // 
            this.txt_NomAgenda.Autoscaling = true;
            this.txt_NomAgenda.BoxText = "@gmail.com";
            this.txt_NomAgenda.BoxWidth = 340;
            this.txt_NomAgenda.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_NomAgenda.LabelText = "Email :";
            this.txt_NomAgenda.Location = new System.Drawing.Point(27, 20);
            this.txt_NomAgenda.Name = "txt_NomAgenda";
            this.txt_NomAgenda.Size = new System.Drawing.Size(445, 20);
            this.txt_NomAgenda.TabIndex = 0;
            // 
            // btn_Test
            // 
            this.btn_Test.Image = ((System.Drawing.Image)(resources.GetObject("btn_Test.Image")));
            this.btn_Test.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Test.Location = new System.Drawing.Point(304, 68);
            this.btn_Test.Name = "btn_Test";
            this.btn_Test.Size = new System.Drawing.Size(168, 24);
            this.btn_Test.TabIndex = 4;
            this.btn_Test.Text = "Tester la connexion";
            this.btn_Test.UseVisualStyleBackColor = true;
            this.btn_Test.Click += new System.EventHandler(this.btn_Test_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(399, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Seuls les contacts associés au groupe de contacts ci-dessous seront synchronisés." +
    "";
            // 
            // cbo_ListeDossierContact
            // 
            this.cbo_ListeDossierContact.BoxWidth = 160;
            this.cbo_ListeDossierContact.DropDownHeight = 106;
            this.cbo_ListeDossierContact.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_ListeDossierContact.DropDownWidth = 169;
            this.cbo_ListeDossierContact.Enabled = false;
            this.cbo_ListeDossierContact.ImageList = null;
            this.cbo_ListeDossierContact.Item0ForeColor = System.Drawing.Color.Blue;
            this.cbo_ListeDossierContact.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbo_ListeDossierContact.LabelText = "Nom du groupe :";
            this.cbo_ListeDossierContact.Location = new System.Drawing.Point(27, 97);
            this.cbo_ListeDossierContact.Name = "cbo_ListeDossierContact";
            this.cbo_ListeDossierContact.Size = new System.Drawing.Size(265, 21);
            this.cbo_ListeDossierContact.TabIndex = 3;
            // 
            // btn_Creer
            // 
            this.btn_Creer.Image = ((System.Drawing.Image)(resources.GetObject("btn_Creer.Image")));
            this.btn_Creer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Creer.Location = new System.Drawing.Point(304, 96);
            this.btn_Creer.Name = "btn_Creer";
            this.btn_Creer.Size = new System.Drawing.Size(168, 24);
            this.btn_Creer.TabIndex = 5;
            this.btn_Creer.Text = "Creer un groupe";
            this.btn_Creer.UseVisualStyleBackColor = true;
            this.btn_Creer.Visible = false;
            this.btn_Creer.Click += new System.EventHandler(this.btn_Creer_Click);
            // 
            // pic_Aide
            // 
            this.pic_Aide.Image = ((System.Drawing.Image)(resources.GetObject("pic_Aide.Image")));
            this.pic_Aide.Location = new System.Drawing.Point(337, 128);
            this.pic_Aide.Name = "pic_Aide";
            this.pic_Aide.Size = new System.Drawing.Size(16, 16);
            this.pic_Aide.TabIndex = 38;
            this.pic_Aide.TabStop = false;
            this.pic_Aide.Click += new System.EventHandler(this.pic_Aide_Click);
            // 
            // lnk_Google_Service
            // 
            this.lnk_Google_Service.AutoSize = true;
            this.lnk_Google_Service.Location = new System.Drawing.Point(24, 128);
            this.lnk_Google_Service.Name = "lnk_Google_Service";
            this.lnk_Google_Service.Size = new System.Drawing.Size(279, 13);
            this.lnk_Google_Service.TabIndex = 6;
            this.lnk_Google_Service.TabStop = true;
            this.lnk_Google_Service.Text = "Connectez-vous sur le service d\'authenfication de Google";
            this.lnk_Google_Service.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_Google_Service_LinkClicked_1);
            // 
            // txt_Id_Login
            // 
            this.txt_Id_Login.Autoscaling = true;
            this.txt_Id_Login.BoxWidth = 340;
            this.txt_Id_Login.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Id_Login.LabelText = "Identifiant :";
            this.txt_Id_Login.Location = new System.Drawing.Point(27, 45);
            this.txt_Id_Login.Name = "txt_Id_Login";
            this.txt_Id_Login.Size = new System.Drawing.Size(445, 20);
            this.txt_Id_Login.TabIndex = 1;
            // 
            // UserControlContactGoogle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txt_Id_Login);
            this.Controls.Add(this.pic_Aide);
            this.Controls.Add(this.lnk_Google_Service);
            this.Controls.Add(this.cbo_ListeDossierContact);
            this.Controls.Add(this.btn_Creer);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_Mdp);
            this.Controls.Add(this.txt_NomAgenda);
            this.Controls.Add(this.btn_Test);
            this.Name = "UserControlContactGoogle";
            this.Size = new System.Drawing.Size(486, 144);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Aide)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CalreVo.Controls.VSTextBox txt_Mdp;
        private CalreVo.Controls.VSEmailTextBox txt_NomAgenda;
        private System.Windows.Forms.Button btn_Test;
        private System.Windows.Forms.Label label1;
        private CalreVo.Controls.VSComboBox cbo_ListeDossierContact;
        private System.Windows.Forms.Button btn_Creer;
        private System.Windows.Forms.PictureBox pic_Aide;
        private System.Windows.Forms.LinkLabel lnk_Google_Service;
        private CalreVo.Controls.VSTextBox txt_Id_Login;
    }
}
