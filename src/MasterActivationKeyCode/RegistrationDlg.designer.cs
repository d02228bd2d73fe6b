namespace MasterActivationKeyCode
{
    partial class RegistrationDlg
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label m_cLblDataScad;
        private System.Windows.Forms.Label labelControl6;
        private System.Windows.Forms.Button m_btnOk;
        private System.Windows.Forms.Label labelControl4;
        private System.Windows.Forms.Button m_btnAnnulla;
        private System.Windows.Forms.Label labelControl3;
        private System.Windows.Forms.TextBox m_cTxtCodUtente;
        private System.Windows.Forms.Label labelControl2;
        private System.Windows.Forms.TextBox m_cTxtNome;
        private System.Windows.Forms.Label labelControl1;
        private System.Windows.Forms.TextBox m_cTxtCognome;
        private System.Windows.Forms.TextBox m_cTxtNumLic;
        private System.Windows.Forms.Label m_cLblNameProg;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationDlg));
            this.m_cLblDataScad = new System.Windows.Forms.Label();
            this.labelControl6 = new System.Windows.Forms.Label();
            this.m_btnOk = new System.Windows.Forms.Button();
            this.labelControl4 = new System.Windows.Forms.Label();
            this.m_btnAnnulla = new System.Windows.Forms.Button();
            this.labelControl3 = new System.Windows.Forms.Label();
            this.m_cTxtCodUtente = new System.Windows.Forms.TextBox();
            this.labelControl2 = new System.Windows.Forms.Label();
            this.m_cTxtNome = new System.Windows.Forms.TextBox();
            this.labelControl1 = new System.Windows.Forms.Label();
            this.m_cTxtCognome = new System.Windows.Forms.TextBox();
            this.m_cTxtNumLic = new System.Windows.Forms.TextBox();
            this.m_cLblNameProg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_cLblDataScad
            // 
            this.m_cLblDataScad.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.m_cLblDataScad, "m_cLblDataScad");
            this.m_cLblDataScad.Name = "m_cLblDataScad";
            // 
            // labelControl6
            // 
            this.labelControl6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // m_btnOk
            // 
            this.m_btnOk.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.m_btnOk, "m_btnOk");
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.UseVisualStyleBackColor = false;
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // m_btnAnnulla
            // 
            this.m_btnAnnulla.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.m_btnAnnulla, "m_btnAnnulla");
            this.m_btnAnnulla.Name = "m_btnAnnulla";
            this.m_btnAnnulla.UseVisualStyleBackColor = false;
            this.m_btnAnnulla.Click += new System.EventHandler(this.m_btnAnnulla_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // m_cTxtCodUtente
            // 
            resources.ApplyResources(this.m_cTxtCodUtente, "m_cTxtCodUtente");
            this.m_cTxtCodUtente.Name = "m_cTxtCodUtente";
            // 
            // labelControl2
            // 
            this.labelControl2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // m_cTxtNome
            // 
            resources.ApplyResources(this.m_cTxtNome, "m_cTxtNome");
            this.m_cTxtNome.Name = "m_cTxtNome";
            // 
            // labelControl1
            // 
            this.labelControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // m_cTxtCognome
            // 
            resources.ApplyResources(this.m_cTxtCognome, "m_cTxtCognome");
            this.m_cTxtCognome.Name = "m_cTxtCognome";
            // 
            // m_cTxtNumLic
            // 
            resources.ApplyResources(this.m_cTxtNumLic, "m_cTxtNumLic");
            this.m_cTxtNumLic.Name = "m_cTxtNumLic";
            // 
            // m_cLblNameProg
            // 
            this.m_cLblNameProg.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.m_cLblNameProg, "m_cLblNameProg");
            this.m_cLblNameProg.ForeColor = System.Drawing.Color.Black;
            this.m_cLblNameProg.Name = "m_cLblNameProg";
            // 
            // RegistrationDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::MasterActivationKeyCode.Properties.Resources._8;
            this.Controls.Add(this.m_cLblNameProg);
            this.Controls.Add(this.m_cLblDataScad);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.m_btnAnnulla);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.m_cTxtCodUtente);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.m_cTxtNome);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.m_cTxtCognome);
            this.Controls.Add(this.m_cTxtNumLic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "RegistrationDlg";
            this.Load += new System.EventHandler(this.CapRegistrationDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
