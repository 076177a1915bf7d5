namespace VDS_Google
{
    partial class UserControlSourceGoogle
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlSourceGoogle));
            this.cbo_ListeAgendas = new CalreVo.Controls.VSComboBox();
            this.btn_Creer = new System.Windows.Forms.Button();
            this.btn_Test = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lnk_Google_Service = new System.Windows.Forms.LinkLabel();
            this.pic_Aide = new System.Windows.Forms.PictureBox();
            this.txt_Email_Compte = new CalreVo.Controls.VSEmailTextBox();
            this.txt_Id_Login = new CalreVo.Controls.VSTextBox();
            this.txt_Secret = new CalreVo.Controls.VSTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Aide)).BeginInit();
            this.SuspendLayout();
            // 
            // cbo_ListeAgendas
            // 
            this.cbo_ListeAgendas.BoxWidth = 169;
            this.cbo_ListeAgendas.DropDownHeight = 106;
            this.cbo_ListeAgendas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_ListeAgendas.DropDownWidth = 250;
            this.cbo_ListeAgendas.Enabled = false;
            this.cbo_ListeAgendas.ImageList = null;
            this.cbo_ListeAgendas.Item0ForeColor = System.Drawing.Color.Blue;
            this.cbo_ListeAgendas.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbo_ListeAgendas.LabelText = "Nom de l\'agenda :";
            this.cbo_ListeAgendas.Location = new System.Drawing.Point(27, 99);
            this.cbo_ListeAgendas.Name = "cbo_ListeAgendas";
            this.cbo_ListeAgendas.Size = new System.Drawing.Size(306, 23);
            this.cbo_ListeAgendas.TabIndex = 4;
            // 
            // btn_Creer
            // 
            this.btn_Creer.Image = ((System.Drawing.Image)(resources.GetObject("btn_Creer.Image")));
            this.btn_Creer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Creer.Location = new System.Drawing.Point(353, 100);
            this.btn_Creer.Name = "btn_Creer";
            this.btn_Creer.Size = new System.Drawing.Size(168, 24);
            this.btn_Creer.TabIndex = 6;
            this.btn_Creer.Text = "  Créer un agenda";
            this.btn_Creer.UseVisualStyleBackColor = true;
            this.btn_Creer.Visible = false;
            this.btn_Creer.Click += new System.EventHandler(this.buttonCreer_Click_1);
            // 
            // btn_Test
            // 
            this.btn_Test.Image = ((System.Drawing.Image)(resources.GetObject("btn_Test.Image")));
            this.btn_Test.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Test.Location = new System.Drawing.Point(353, 71);
            this.btn_Test.Name = "btn_Test";
            this.btn_Test.Size = new System.Drawing.Size(168, 24);
            this.btn_Test.TabIndex = 5;
            this.btn_Test.Text = "Tester la connexion";
            this.btn_Test.UseVisualStyleBackColor = true;
            this.btn_Test.Click += new System.EventHandler(this.button1Test_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(320, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Seuls les evenements de l\'agenda ci-dessous seront synchronisés.";
            // 
            // lnk_Google_Service
            // 
            this.lnk_Google_Service.AutoSize = true;
            this.lnk_Google_Service.Location = new System.Drawing.Point(24, 128);
            this.lnk_Google_Service.Name = "lnk_Google_Service";
            this.lnk_Google_Service.Size = new System.Drawing.Size(279, 13);
            this.lnk_Google_Service.TabIndex = 7;
            this.lnk_Google_Service.TabStop = true;
            this.lnk_Google_Service.Text = "Connectez-vous sur le service d\'authenfication de Google";
            this.lnk_Google_Service.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnk_Google_Service_LinkClicked);
            // 
            // pic_Aide
            // 
            this.pic_Aide.Image = ((System.Drawing.Image)(resources.GetObject("pic_Aide.Image")));
            this.pic_Aide.Location = new System.Drawing.Point(355, 130);
            this.pic_Aide.Name = "pic_Aide";
            this.pic_Aide.Size = new System.Drawing.Size(16, 16);
            this.pic_Aide.TabIndex = 30;
            this.pic_Aide.TabStop = false;
            this.pic_Aide.Click += new System.EventHandler(this.pic_Aide_Click);
            // 
            // txt_Email_Compte
            // 
            this.txt_Email_Compte.Autoscaling = true;
            this.txt_Email_Compte.BoxText = "@gmail.com";
            this.txt_Email_Compte.BoxWidth = 358;
            this.txt_Email_Compte.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Email_Compte.LabelText = "Email :";
            this.txt_Email_Compte.Location = new System.Drawing.Point(27, 20);
            this.txt_Email_Compte.Name = "txt_Email_Compte";
            this.txt_Email_Compte.Size = new System.Drawing.Size(495, 20);
            this.txt_Email_Compte.TabIndex = 0;
            // 
            // txt_Id_Login
            // 
            this.txt_Id_Login.Autoscaling = true;
            this.txt_Id_Login.BoxWidth = 358;
            this.txt_Id_Login.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Id_Login.LabelText = "Identifiant :";
            this.txt_Id_Login.Location = new System.Drawing.Point(27, 45);
            this.txt_Id_Login.Name = "txt_Id_Login";
            this.txt_Id_Login.Size = new System.Drawing.Size(495, 20);
            this.txt_Id_Login.TabIndex = 31;
            // 
            // txt_Secret
            // 
            this.txt_Secret.Autoscaling = true;
            this.txt_Secret.BoxWidth = 169;
            this.txt_Secret.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Secret.LabelText = "Code Secret :";
            this.txt_Secret.Location = new System.Drawing.Point(27, 73);
            this.txt_Secret.Name = "txt_Secret";
            this.txt_Secret.PasswordChar = '*';
            this.txt_Secret.Size = new System.Drawing.Size(306, 20);
            this.txt_Secret.TabIndex = 32;
            // 
            // UserControlSourceGoogle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txt_Id_Login);
            this.Controls.Add(this.txt_Secret);
            this.Controls.Add(this.txt_Email_Compte);
            this.Controls.Add(this.pic_Aide);
            this.Controls.Add(this.lnk_Google_Service);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbo_ListeAgendas);
            this.Controls.Add(this.btn_Creer);
            this.Controls.Add(this.btn_Test);
            this.Name = "UserControlSourceGoogle";
            this.Size = new System.Drawing.Size(529, 159);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Aide)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btn_Creer;
        private System.Windows.Forms.Button btn_Test;
        private CalreVo.Controls.VSComboBox cbo_ListeAgendas;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel lnk_Google_Service;
        private System.Windows.Forms.PictureBox pic_Aide;
        private CalreVo.Controls.VSEmailTextBox txt_Email_Compte;
        private CalreVo.Controls.VSTextBox txt_Id_Login;
        private CalreVo.Controls.VSTextBox txt_Secret;
    }
}
