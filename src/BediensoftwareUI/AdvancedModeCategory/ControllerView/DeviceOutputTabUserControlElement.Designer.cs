using System.Windows.Forms.DataVisualization.Charting;

namespace BediensoftwareUI.AdvancedModeCategory.ControllerView
{
    partial class DeviceOutputTabUserControlElement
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ChartArea chartArea1 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            Series series3 = new Series();
            this.btn_dataRecorder = new System.Windows.Forms.Button();
            this.chart_Advanced = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.btn_export_pdf = new System.Windows.Forms.Button();
            this.saveFile_exportChartAdvanced = new System.Windows.Forms.SaveFileDialog();
            this.prgBar_plotAdvanced = new System.Windows.Forms.ProgressBar();
            this.prgBar_timerAdvanced = new System.Windows.Forms.Timer(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.btn_extractSetPoints = new System.Windows.Forms.Button();
            this.btn_getResonance = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.chart_Advanced)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_dataRecorder
            // 
            this.btn_dataRecorder.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btn_dataRecorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(120)))), ((int)(((byte)(80)))));
            this.btn_dataRecorder.FlatAppearance.BorderSize = 0;
            this.btn_dataRecorder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_dataRecorder.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.btn_dataRecorder.ForeColor = System.Drawing.Color.White;
            this.btn_dataRecorder.Location = new System.Drawing.Point(641, 503);
            this.btn_dataRecorder.Name = "btn_dataRecorder";
            this.btn_dataRecorder.Size = new System.Drawing.Size(215, 29);
            this.btn_dataRecorder.TabIndex = 9;
            this.btn_dataRecorder.Text = "Get Data Recorder";
            this.toolTip2.SetToolTip(this.btn_dataRecorder, "Retrieves the latest set/setst movement trajectory setpoints");
            this.btn_dataRecorder.UseVisualStyleBackColor = false;
            this.btn_dataRecorder.Click += new System.EventHandler(this.btn_dataRecorder_Click);
            // 
            // chart_Advanced
            // 
            this.chart_Advanced.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chart_Advanced.AntiAliasing = System.Windows.Forms.DataVisualization.Charting.AntiAliasingStyles.None;
            this.chart_Advanced.BackColor = System.Drawing.Color.Transparent;
            this.chart_Advanced.BorderlineColor = System.Drawing.Color.Transparent;
            this.chart_Advanced.BorderlineWidth = 0;
            chartArea1.AxisX.InterlacedColor = System.Drawing.Color.White;
            chartArea1.AxisX.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisX.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.IsMarginVisible = false;
            chartArea1.AxisX.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.LabelStyle.ForeColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AxisX.LabelStyle.Format = "{0} ms";
            chartArea1.AxisX.LabelStyle.Interval = 0D;
            chartArea1.AxisX.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisX.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.LineColor = System.Drawing.Color.Transparent;
            chartArea1.AxisX.LineWidth = 2;
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisX.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AxisX.MajorTickMark.LineColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AxisX.MajorTickMark.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.AxisX.MinorGrid.LineColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisX.ScaleView.SizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisX.ScrollBar.LineColor = System.Drawing.Color.Green;
            chartArea1.AxisX.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisX.TitleForeColor = System.Drawing.Color.Green;
            chartArea1.AxisY.InterlacedColor = System.Drawing.Color.White;
            chartArea1.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
            chartArea1.AxisY.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisY.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisY.IsLabelAutoFit = false;
            chartArea1.AxisY.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartArea1.AxisY.LabelStyle.ForeColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AxisY.LabelStyle.Format = "{0} μm";
            chartArea1.AxisY.LabelStyle.Interval = 0D;
            chartArea1.AxisY.LabelStyle.IntervalOffset = 0D;
            chartArea1.AxisY.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisY.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisY.LineColor = System.Drawing.Color.Transparent;
            chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            chartArea1.AxisY.MajorTickMark.LineColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AxisY.MajorTickMark.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;
            chartArea1.AxisY.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.AxisY.ScaleView.MinSizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisY.ScaleView.SizeType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
            chartArea1.AxisY.ScrollBar.LineColor = System.Drawing.Color.Green;
            chartArea1.AxisY2.LabelStyle.ForeColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisY2.LineColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisY2.MajorGrid.Enabled = false;
            chartArea1.AxisY2.MajorGrid.LineColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisY2.MajorTickMark.LineColor = System.Drawing.Color.White;
            chartArea1.AxisY2.MinorGrid.LineColor = System.Drawing.Color.Gainsboro;
            chartArea1.AxisY2.TitleForeColor = System.Drawing.Color.Gainsboro;
            chartArea1.BackColor = System.Drawing.Color.Transparent;
            chartArea1.BorderColor = System.Drawing.Color.ForestGreen;
            chartArea1.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
            chartArea1.BorderWidth = 0;
            chartArea1.CursorX.AutoScroll = false;
            chartArea1.CursorX.IsUserEnabled = true;
            chartArea1.CursorX.IsUserSelectionEnabled = true;
            chartArea1.CursorX.LineColor = System.Drawing.Color.White;
            chartArea1.CursorX.SelectionColor = System.Drawing.Color.DarkSeaGreen;
            chartArea1.CursorY.AutoScroll = false;
            chartArea1.CursorY.IsUserEnabled = true;
            chartArea1.CursorY.IsUserSelectionEnabled = true;
            chartArea1.CursorY.LineColor = System.Drawing.Color.White;
            chartArea1.CursorY.SelectionColor = System.Drawing.Color.DarkSeaGreen;
            chartArea1.Name = "ChartArea1";
            this.chart_Advanced.ChartAreas.Add(chartArea1);
            this.chart_Advanced.Cursor = System.Windows.Forms.Cursors.Default;
            this.chart_Advanced.IsSoftShadows = false;
            legend1.Alignment = System.Drawing.StringAlignment.Center;
            legend1.BackColor = System.Drawing.Color.Transparent;
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            legend1.HeaderSeparatorColor = System.Drawing.Color.White;
            legend1.ItemColumnSeparatorColor = System.Drawing.Color.White;
            legend1.Name = "Legend1";
            legend1.TitleFont = new System.Drawing.Font("Nirmala UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chart_Advanced.Legends.Add(legend1);
            this.chart_Advanced.Location = new System.Drawing.Point(8, 8);
            this.chart_Advanced.Name = "chart_Advanced";
            this.chart_Advanced.Palette = System.Windows.Forms.DataVisualization.Charting.ChartColorPalette.Bright;
            series1.BackSecondaryColor = System.Drawing.Color.Transparent;
            series1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            series1.LabelBackColor = System.Drawing.Color.Transparent;
            series1.LabelBorderColor = System.Drawing.Color.Transparent;
            series1.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(120)))), ((int)(((byte)(80)))));
            series1.Legend = "Legend1";
            series1.MarkerStep = 20;
            series1.Name = "Measured Set Points";
            series1.ShadowColor = System.Drawing.Color.Transparent;
            series1.ShadowOffset = 1;
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series1.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series2.BorderColor = System.Drawing.Color.LimeGreen;
            series2.BorderWidth = 2;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Color = System.Drawing.Color.LightGray;
            series2.CustomProperties = "IsXAxisQuantitative=False";
            series2.LabelBackColor = System.Drawing.Color.Transparent;
            series2.LabelBorderColor = System.Drawing.Color.Transparent;
            series2.LabelForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            series2.Legend = "Legend1";
            series2.MarkerStep = 20;
            series2.Name = "Desired Set Points";
            series2.ShadowColor = System.Drawing.Color.Empty;
            series2.ShadowOffset = 1;
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series2.YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            series3.BorderWidth = 2;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
            series3.Color = System.Drawing.Color.Red;
            series3.Legend = "Legend1";
            series3.Name = "Resonance Spectrum";
            this.chart_Advanced.Series.Add(series1);
            this.chart_Advanced.Series.Add(series2);
            this.chart_Advanced.Series.Add(series3);
            this.chart_Advanced.Size = new System.Drawing.Size(892, 468);
            this.chart_Advanced.TabIndex = 10;
            // 
            // btn_export_pdf
            // 
            this.btn_export_pdf.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btn_export_pdf.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(120)))), ((int)(((byte)(80)))));
            this.btn_export_pdf.FlatAppearance.BorderSize = 0;
            this.btn_export_pdf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_export_pdf.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.btn_export_pdf.ForeColor = System.Drawing.Color.White;
            this.btn_export_pdf.Location = new System.Drawing.Point(482, 503);
            this.btn_export_pdf.Name = "btn_export_pdf";
            this.btn_export_pdf.Size = new System.Drawing.Size(140, 29);
            this.btn_export_pdf.TabIndex = 11;
            this.btn_export_pdf.Text = "Export Graph";
            this.toolTip2.SetToolTip(this.btn_export_pdf, "Export the graph, if there is no graph then press \"Get Data Recorder\" button on t" +
        "he right");
            this.btn_export_pdf.UseVisualStyleBackColor = false;
            this.btn_export_pdf.Click += new System.EventHandler(this.btn_export_pdf_Click);
            // 
            // prgBar_plotAdvanced
            // 
            this.prgBar_plotAdvanced.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.prgBar_plotAdvanced.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(61)))), ((int)(((byte)(82)))));
            this.prgBar_plotAdvanced.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.prgBar_plotAdvanced.Location = new System.Drawing.Point(0, 482);
            this.prgBar_plotAdvanced.Name = "prgBar_plotAdvanced";
            this.prgBar_plotAdvanced.Size = new System.Drawing.Size(897, 2);
            this.prgBar_plotAdvanced.Step = 16;
            this.prgBar_plotAdvanced.TabIndex = 12;
            this.prgBar_plotAdvanced.Visible = false;
            // 
            // prgBar_timerAdvanced
            // 
            this.prgBar_timerAdvanced.Interval = 35;
            this.prgBar_timerAdvanced.Tick += new System.EventHandler(this.prgBar_timerAdvanced_Tick);
            // 
            // btn_extractSetPoints
            // 
            this.btn_extractSetPoints.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btn_extractSetPoints.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(120)))), ((int)(((byte)(80)))));
            this.btn_extractSetPoints.FlatAppearance.BorderSize = 0;
            this.btn_extractSetPoints.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_extractSetPoints.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.btn_extractSetPoints.ForeColor = System.Drawing.Color.White;
            this.btn_extractSetPoints.Location = new System.Drawing.Point(323, 503);
            this.btn_extractSetPoints.Name = "btn_extractSetPoints";
            this.btn_extractSetPoints.Size = new System.Drawing.Size(140, 29);
            this.btn_extractSetPoints.TabIndex = 13;
            this.btn_extractSetPoints.Text = "Export Set Points";
            this.toolTip2.SetToolTip(this.btn_extractSetPoints, "Export the graph, if there is no graph then press \"Get Data Recorder\" button on t" +
        "he right");
            this.btn_extractSetPoints.UseVisualStyleBackColor = false;
            this.btn_extractSetPoints.Click += new System.EventHandler(this.btn_extractSetPoints_Click);
            // 
            // btn_getResonance
            // 
            this.btn_getResonance.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btn_getResonance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(120)))), ((int)(((byte)(80)))));
            this.btn_getResonance.FlatAppearance.BorderSize = 0;
            this.btn_getResonance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_getResonance.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.btn_getResonance.ForeColor = System.Drawing.Color.White;
            this.btn_getResonance.Location = new System.Drawing.Point(88, 503);
            this.btn_getResonance.Name = "btn_getResonance";
            this.btn_getResonance.Size = new System.Drawing.Size(215, 29);
            this.btn_getResonance.TabIndex = 14;
            this.btn_getResonance.Text = "Get Resonance Spectrum";
            this.toolTip2.SetToolTip(this.btn_getResonance, "Retrieves the latest set/setst movement trajectory setpoints");
            this.btn_getResonance.UseVisualStyleBackColor = false;
            this.btn_getResonance.Click += new System.EventHandler(this.btn_getResonance_Click);
            // 
            // DeviceOutputTabUserControlElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btn_getResonance);
            this.Controls.Add(this.btn_extractSetPoints);
            this.Controls.Add(this.prgBar_plotAdvanced);
            this.Controls.Add(this.btn_export_pdf);
            this.Controls.Add(this.chart_Advanced);
            this.Controls.Add(this.btn_dataRecorder);
            this.Name = "DeviceOutputTabUserControlElement";
            this.Size = new System.Drawing.Size(940, 535);
            this.Load += new System.EventHandler(this.DeviceOutputTabUserControlElement_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chart_Advanced)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
