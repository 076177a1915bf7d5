namespace TelroRel.User_Control
{
    partial class UserControlSourceReflexClient
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlSourceReflexClient));
            this.label2 = new System.Windows.Forms.Label();
            this.txt_MotDePasse = new CalreVo.Controls.VSTextBox();
            this.txt_NumEnv = new CalreVo.Controls.VSTextBox();
            this.txt_NomMachine = new CalreVo.Controls.VSTextBox();
            this.txt_NumBaseDeDonnee = new CalreVo.Controls.VSTextBox();
            this.button1Test = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Login = new CalreVo.Controls.VSTextBox();
            this.chk_SynchroAutomatique = new CalreVo.Controls.VSCheckBox();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(13, 144);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(166, 15);
            this.label2.TabIndex = 69;
            this.label2.Text = "Définition du login utilisateur";
            // 
            // txt_MotDePasse
            // 
            this.txt_MotDePasse.Autoscaling = true;
            this.txt_MotDePasse.BoxWidth = 120;
            this.txt_MotDePasse.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_MotDePasse.LabelText = "Mot de passe « admin » :\t";
            this.txt_MotDePasse.Location = new System.Drawing.Point(26, 112);
            this.txt_MotDePasse.Name = "txt_MotDePasse";
            this.txt_MotDePasse.PasswordChar = '*';
            this.txt_MotDePasse.Size = new System.Drawing.Size(265, 20);
            this.txt_MotDePasse.TabIndex = 3;
            this.txt_MotDePasse.Validated += new System.EventHandler(this.txt_MotDePasse_Validated);
            // 
            // txt_NumEnv
            // 
            this.txt_NumEnv.Autoscaling = true;
            this.txt_NumEnv.BoxText = "1";
            this.txt_NumEnv.BoxWidth = 40;
            this.txt_NumEnv.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_NumEnv.LabelText = "N° d’environnement :";
            this.txt_NumEnv.Location = new System.Drawing.Point(26, 86);
            this.txt_NumEnv.MinValue = 1;
            this.txt_NumEnv.Name = "txt_NumEnv";
            this.txt_NumEnv.Size = new System.Drawing.Size(186, 20);
            this.txt_NumEnv.TabIndex = 2;
            this.txt_NumEnv.Validating += new System.ComponentModel.CancelEventHandler(this.vsTextBoxNEnvironnement_Validating);
            this.txt_NumEnv.Validated += new System.EventHandler(this.txt_NumEnv_Validated);
            // 
            // txt_NomMachine
            // 
            this.txt_NomMachine.Autoscaling = true;
            this.txt_NomMachine.BoxWidth = 162;
            this.txt_NomMachine.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.txt_NomMachine.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_NomMachine.LabelText = "Nom de la machine :";
            this.txt_NomMachine.Location = new System.Drawing.Point(26, 34);
            this.txt_NomMachine.Name = "txt_NomMachine";
            this.txt_NomMachine.ReadOnly = true;
            this.txt_NomMachine.Size = new System.Drawing.Size(307, 18);
            this.txt_NomMachine.TabIndex = 0;
            this.txt_NomMachine.Validated += new System.EventHandler(this.txt_NomMachine_Validated);
            // 
            // txt_NumBaseDeDonnee
            // 
            this.txt_NumBaseDeDonnee.Autoscaling = true;
            this.txt_NumBaseDeDonnee.BoxText = "1";
            this.txt_NumBaseDeDonnee.BoxWidth = 40;
            this.txt_NumBaseDeDonnee.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_NumBaseDeDonnee.LabelText = "N° de la base de données : ";
            this.txt_NumBaseDeDonnee.Location = new System.Drawing.Point(26, 60);
            this.txt_NumBaseDeDonnee.MaxValue = 999;
            this.txt_NumBaseDeDonnee.MinValue = 1;
            this.txt_NumBaseDeDonnee.Name = "txt_NumBaseDeDonnee";
            this.txt_NumBaseDeDonnee.Size = new System.Drawing.Size(186, 20);
            this.txt_NumBaseDeDonnee.TabIndex = 1;
            this.txt_NumBaseDeDonnee.Validating += new System.ComponentModel.CancelEventHandler(this.vslabelBaseDeDonnee_Validating);
            this.txt_NumBaseDeDonnee.Validated += new System.EventHandler(this.txt_NumBaseDeDonnee_Validated);
            // 
            // button1Test
            // 
            this.button1Test.Image = ((System.Drawing.Image)(resources.GetObject("button1Test.Image")));
            this.button1Test.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1Test.Location = new System.Drawing.Point(307, 109);
            this.button1Test.Name = "button1Test";
            this.button1Test.Size = new System.Drawing.Size(168, 24);
            this.button1Test.TabIndex = 4;
            this.button1Test.Text = "Tester la connexion";
            this.button1Test.UseVisualStyleBackColor = true;
            this.button1Test.Click += new System.EventHandler(this.button1Test_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(13, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(283, 15);
            this.label1.TabIndex = 61;
            this.label1.Text = "Synchronisation des evenements avec ReflexClient";
            // 
            // txt_Login
            // 
            this.txt_Login.Autoscaling = true;
            this.txt_Login.BoxWidth = 162;
            this.txt_Login.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F);
            this.txt_Login.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Login.LabelText = "identifiant :";
            this.txt_Login.Location = new System.Drawing.Point(26, 171);
            this.txt_Login.Name = "txt_Login";
            this.txt_Login.Size = new System.Drawing.Size(307, 18);
            this.txt_Login.TabIndex = 5;
            // 
            // chk_SynchroAutomatique
            // 
            this.chk_SynchroAutomatique.Checked = true;
            this.chk_SynchroAutomatique.ImageList = null;
            this.chk_SynchroAutomatique.LabelText = "Lancer automatiquement une synchronisation ReflexClient à la fin.";
            this.chk_SynchroAutomatique.Location = new System.Drawing.Point(26, 206);
            this.chk_SynchroAutomatique.Name = "chk_SynchroAutomatique";
            this.chk_SynchroAutomatique.Size = new System.Drawing.Size(534, 20);
            this.chk_SynchroAutomatique.TabIndex = 71;
            // 
            // UserControlSourceReflexClient
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chk_SynchroAutomatique);
            this.Controls.Add(this.txt_Login);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_MotDePasse);
            this.Controls.Add(this.txt_NumEnv);
            this.Controls.Add(this.txt_NomMachine);
            this.Controls.Add(this.txt_NumBaseDeDonnee);
            this.Controls.Add(this.button1Test);
            this.Controls.Add(this.label1);
            this.Name = "UserControlSourceReflexClient";
            this.Size = new System.Drawing.Size(653, 236);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label2;
        private CalreVo.Controls.VSTextBox txt_MotDePasse;
        private CalreVo.Controls.VSTextBox txt_NumEnv;
        private CalreVo.Controls.VSTextBox txt_NomMachine;
        private CalreVo.Controls.VSTextBox txt_NumBaseDeDonnee;
        private System.Windows.Forms.Button button1Test;
        private System.Windows.Forms.Label label1;
        private CalreVo.Controls.VSTextBox txt_Login;
        private CalreVo.Controls.VSCheckBox chk_SynchroAutomatique;
    }
}
