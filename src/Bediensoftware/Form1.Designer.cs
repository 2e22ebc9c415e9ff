namespace Bediensoftware
{
    partial class Form1
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl_main = new System.Windows.Forms.TabControl();
            this.tabPage_searchDevices = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel_devices = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_searchDevices = new System.Windows.Forms.Button();
            this.tabPage_controller = new System.Windows.Forms.TabPage();
            this.tabPage_deviceOutput = new System.Windows.Forms.TabPage();
            this.tabControl_main.SuspendLayout();
            this.tabPage_searchDevices.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_main
            // 
            this.tabControl_main.Controls.Add(this.tabPage_searchDevices);
            this.tabControl_main.Controls.Add(this.tabPage_controller);
            this.tabControl_main.Controls.Add(this.tabPage_deviceOutput);
            this.tabControl_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_main.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.tabControl_main.Location = new System.Drawing.Point(0, 0);
            this.tabControl_main.Name = "tabControl_main";
            this.tabControl_main.SelectedIndex = 0;
            this.tabControl_main.Size = new System.Drawing.Size(960, 620);
            this.tabControl_main.TabIndex = 0;
            // 
            // tabPage_searchDevices
            // 
            this.tabPage_searchDevices.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(61)))), ((int)(((byte)(82)))));
            this.tabPage_searchDevices.Controls.Add(this.flowLayoutPanel_devices);
            this.tabPage_searchDevices.Controls.Add(this.btn_searchDevices);
            this.tabPage_searchDevices.Location = new System.Drawing.Point(4, 26);
            this.tabPage_searchDevices.Name = "tabPage_searchDevices";
            this.tabPage_searchDevices.Size = new System.Drawing.Size(952, 590);
            this.tabPage_searchDevices.TabIndex = 0;
            this.tabPage_searchDevices.Text = "Search Devices";
            // 
            // flowLayoutPanel_devices
            // 
            this.flowLayoutPanel_devices.AutoScroll = true;
            this.flowLayoutPanel_devices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel_devices.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel_devices.Name = "flowLayoutPanel_devices";
            this.flowLayoutPanel_devices.Padding = new System.Windows.Forms.Padding(8);
            this.flowLayoutPanel_devices.Size = new System.Drawing.Size(952, 561);
            this.flowLayoutPanel_devices.TabIndex = 1;
            // 
            // btn_searchDevices
            // 
            this.btn_searchDevices.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(120)))), ((int)(((byte)(80)))));
            this.btn_searchDevices.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btn_searchDevices.FlatAppearance.BorderSize = 0;
            this.btn_searchDevices.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_searchDevices.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.btn_searchDevices.ForeColor = System.Drawing.Color.White;
            this.btn_searchDevices.Location = new System.Drawing.Point(0, 561);
            this.btn_searchDevices.Name = "btn_searchDevices";
            this.btn_searchDevices.Size = new System.Drawing.Size(952, 29);
            this.btn_searchDevices.TabIndex = 0;
            this.btn_searchDevices.Text = "Search Devices";
            this.btn_searchDevices.UseVisualStyleBackColor = false;
            this.btn_searchDevices.Click += new System.EventHandler(this.btn_searchDevices_Click);
            // 
            // tabPage_controller
            // 
            this.tabPage_controller.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(61)))), ((int)(((byte)(82)))));
            this.tabPage_controller.Location = new System.Drawing.Point(4, 26);
            this.tabPage_controller.Name = "tabPage_controller";
            this.tabPage_controller.Size = new System.Drawing.Size(952, 590);
            this.tabPage_controller.TabIndex = 1;
            this.tabPage_controller.Text = "Controller";
            // 
            // tabPage_deviceOutput
            // 
            this.tabPage_deviceOutput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(61)))), ((int)(((byte)(82)))));
            this.tabPage_deviceOutput.Location = new System.Drawing.Point(4, 26);
            this.tabPage_deviceOutput.Name = "tabPage_deviceOutput";
            this.tabPage_deviceOutput.Size = new System.Drawing.Size(952, 590);
            this.tabPage_deviceOutput.TabIndex = 2;
            this.tabPage_deviceOutput.Text = "Device Output";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(61)))), ((int)(((byte)(82)))));
            this.ClientSize = new System.Drawing.Size(960, 620);
            this.Controls.Add(this.tabControl_main);
            this.Name = "Form1";
            this.Text = "Bediensoftware";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl_main.ResumeLayout(false);
            this.tabPage_searchDevices.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl_main;
        private System.Windows.Forms.TabPage tabPage_searchDevices;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_devices;
        private System.Windows.Forms.Button btn_searchDevices;
        private System.Windows.Forms.TabPage tabPage_controller;
        private System.Windows.Forms.TabPage tabPage_deviceOutput;
    }
}
