namespace EvneRix.Forms
{
    partial class MainView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelPending = new System.Windows.Forms.Label();
            this.listViewPending = new System.Windows.Forms.ListView();
            this.columnHeaderProvider = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModifiedBy = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModifiedOn = new System.Windows.Forms.ColumnHeader();
            this.buttonEditProvider = new System.Windows.Forms.Button();
            this.buttonEditVerifier = new System.Windows.Forms.Button();
            this.buttonVerify = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelPending);
            this.panel1.Controls.Add(this.listViewPending);
            this.panel1.Controls.Add(this.buttonEditProvider);
            this.panel1.Controls.Add(this.buttonEditVerifier);
            this.panel1.Controls.Add(this.buttonVerify);
            this.panel1.Controls.Add(this.buttonEdit);
            this.panel1.Controls.Add(this.buttonDelete);
            this.panel1.Controls.Add(this.buttonRefresh);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Enabled = false;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(640, 400);
            this.panel1.TabIndex = 0;
            // 
            // labelPending
            // 
            this.labelPending.AutoSize = true;
            this.labelPending.Location = new System.Drawing.Point(12, 9);
            this.labelPending.Name = "labelPending";
            this.labelPending.Size = new System.Drawing.Size(171, 13);
            this.labelPending.TabIndex = 0;
            this.labelPending.Text = "Changes waiting for verification";
            // 
            // listViewPending
            // 
            this.listViewPending.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewPending.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderProvider,
            this.columnHeaderModifiedBy,
            this.columnHeaderModifiedOn});
            this.listViewPending.FullRowSelect = true;
            this.listViewPending.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewPending.HideSelection = false;
            this.listViewPending.Location = new System.Drawing.Point(12, 28);
            this.listViewPending.MultiSelect = false;
            this.listViewPending.Name = "listViewPending";
            this.listViewPending.Size = new System.Drawing.Size(500, 360);
            this.listViewPending.TabIndex = 1;
            this.listViewPending.UseCompatibleStateImageBehavior = false;
            this.listViewPending.View = System.Windows.Forms.View.Details;
            this.listViewPending.SelectedIndexChanged += new System.EventHandler(this.listViewPending_SelectedIndexChanged);
            // 
            // columnHeaderProvider
            // 
            this.columnHeaderProvider.Text = "Provider";
            this.columnHeaderProvider.Width = 180;
            // 
            // columnHeaderModifiedBy
            // 
            this.columnHeaderModifiedBy.Text = "Changed By";
            this.columnHeaderModifiedBy.Width = 180;
            // 
            // columnHeaderModifiedOn
            // 
            this.columnHeaderModifiedOn.Text = "Changed On";
            this.columnHeaderModifiedOn.Width = 120;
            // 
            // buttonEditProvider
            // 
            this.buttonEditProvider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEditProvider.Location = new System.Drawing.Point(524, 28);
            this.buttonEditProvider.Margin = new System.Windows.Forms.Padding(2);
            this.buttonEditProvider.Name = "buttonEditProvider";
            this.buttonEditProvider.Size = new System.Drawing.Size(104, 32);
            this.buttonEditProvider.TabIndex = 2;
            this.buttonEditProvider.Text = "Edit Provider...";
            this.buttonEditProvider.UseVisualStyleBackColor = true;
            this.buttonEditProvider.Click += new System.EventHandler(this.buttonEditProvider_Click);
            // 
            // buttonEditVerifier
            // 
            this.buttonEditVerifier.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEditVerifier.Location = new System.Drawing.Point(524, 66);
            this.buttonEditVerifier.Margin = new System.Windows.Forms.Padding(2);
            this.buttonEditVerifier.Name = "buttonEditVerifier";
            this.buttonEditVerifier.Size = new System.Drawing.Size(104, 32);
            this.buttonEditVerifier.TabIndex = 3;
            this.buttonEditVerifier.Text = "Edit Verifier...";
            this.buttonEditVerifier.UseVisualStyleBackColor = true;
            this.buttonEditVerifier.Click += new System.EventHandler(this.buttonEditVerifier_Click);
            // 
            // buttonVerify
            // 
            this.buttonVerify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonVerify.Location = new System.Drawing.Point(524, 122);
            this.buttonVerify.Margin = new System.Windows.Forms.Padding(2);
            this.buttonVerify.Name = "buttonVerify";
            this.buttonVerify.Size = new System.Drawing.Size(104, 32);
            this.buttonVerify.TabIndex = 4;
            this.buttonVerify.Text = "Verify...";
            this.buttonVerify.UseVisualStyleBackColor = true;
            this.buttonVerify.Click += new System.EventHandler(this.buttonVerify_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEdit.Location = new System.Drawing.Point(524, 160);
            this.buttonEdit.Margin = new System.Windows.Forms.Padding(2);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(104, 32);
            this.buttonEdit.TabIndex = 5;
            this.buttonEdit.Text = "Edit...";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDelete.Location = new System.Drawing.Point(524, 198);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(104, 32);
            this.buttonDelete.TabIndex = 6;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefresh.Location = new System.Drawing.Point(524, 356);
            this.buttonRefresh.Margin = new System.Windows.Forms.Padding(2);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(104, 32);
            this.buttonRefresh.TabIndex = 7;
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(480, 320);
            this.Name = "MainView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EPCS Credentialing";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelPending;
        private System.Windows.Forms.ListView listViewPending;
        private System.Windows.Forms.ColumnHeader columnHeaderProvider;
        private System.Windows.Forms.ColumnHeader columnHeaderModifiedBy;
        private System.Windows.Forms.ColumnHeader columnHeaderModifiedOn;
        private System.Windows.Forms.Button buttonEditProvider;
        private System.Windows.Forms.Button buttonEditVerifier;
        private System.Windows.Forms.Button buttonVerify;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonRefresh;
    }
}
