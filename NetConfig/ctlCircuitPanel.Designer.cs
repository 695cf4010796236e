namespace NetConfig
{
    partial class ctlCircuitPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle styleLeftTotal = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleLeftValue = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleLeftRef = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleLeftNode = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleLeftCkt = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle stylePhase = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleRightCkt = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleRightNode = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleRightRef = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleRightValue = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle styleRightTotal = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridCircuitList = new System.Windows.Forms.DataGridView();
            this.colChannelLeftTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChannelLeftValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChannelLeftRef = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChannelLeftNode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChannelLeftCkt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChannelPhase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChannelRightCkt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChannelRightNode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChannelRightRef = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChannelRightValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChannelRightTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridCircuitList)).BeginInit();
            this.SuspendLayout();
            // 
            // gridCircuitList
            // 
            this.gridCircuitList.AllowUserToAddRows = false;
            this.gridCircuitList.AllowUserToDeleteRows = false;
            this.gridCircuitList.AllowUserToResizeColumns = false;
            this.gridCircuitList.AllowUserToResizeRows = false;
            this.gridCircuitList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridCircuitList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCircuitList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colChannelLeftTotal,
            this.colChannelLeftValue,
            this.colChannelLeftRef,
            this.colChannelLeftNode,
            this.colChannelLeftCkt,
            this.colChannelPhase,
            this.colChannelRightCkt,
            this.colChannelRightNode,
            this.colChannelRightRef,
            this.colChannelRightValue,
            this.colChannelRightTotal});
            this.gridCircuitList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCircuitList.Location = new System.Drawing.Point(0, 0);
            this.gridCircuitList.MultiSelect = false;
            this.gridCircuitList.Name = "gridCircuitList";
            this.gridCircuitList.RowHeadersVisible = false;
            this.gridCircuitList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridCircuitList.Size = new System.Drawing.Size(364, 234);
            this.gridCircuitList.TabIndex = 0;
            this.gridCircuitList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridCircuitList_CellDoubleClick);
            this.gridCircuitList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridCircuitList_CellEndEdit);
            this.gridCircuitList.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.gridCicuitList_CellPainting);
            this.gridCircuitList.Scroll += new System.Windows.Forms.ScrollEventHandler(this.gridCircuitList_Scroll);
            this.gridCircuitList.SelectionChanged += new System.EventHandler(this.gridCircuitList_SelectionChanged);
            // 
            // colChannelLeftTotal
            // 
            this.colChannelLeftTotal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            styleLeftTotal.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colChannelLeftTotal.DefaultCellStyle = styleLeftTotal;
            this.colChannelLeftTotal.HeaderText = "Total";
            this.colChannelLeftTotal.Name = "colChannelLeftTotal";
            this.colChannelLeftTotal.ReadOnly = true;
            this.colChannelLeftTotal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colChannelLeftValue
            // 
            this.colChannelLeftValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            styleLeftValue.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colChannelLeftValue.DefaultCellStyle = styleLeftValue;
            this.colChannelLeftValue.HeaderText = "Value";
            this.colChannelLeftValue.Name = "colChannelLeftValue";
            this.colChannelLeftValue.ReadOnly = true;
            this.colChannelLeftValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colChannelLeftRef
            // 
            this.colChannelLeftRef.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            styleLeftRef.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colChannelLeftRef.DefaultCellStyle = styleLeftRef;
            this.colChannelLeftRef.HeaderText = "Ref";
            this.colChannelLeftRef.Name = "colChannelLeftRef";
            this.colChannelLeftRef.ReadOnly = true;
            this.colChannelLeftRef.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colChannelLeftRef.Width = 30;
            // 
            // colChannelLeftNode
            // 
            styleLeftNode.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            styleLeftNode.BackColor = System.Drawing.Color.Silver;
            this.colChannelLeftNode.DefaultCellStyle = styleLeftNode;
            this.colChannelLeftNode.HeaderText = "Ch";
            this.colChannelLeftNode.Name = "colChannelLeftNode";
            this.colChannelLeftNode.ReadOnly = true;
            this.colChannelLeftNode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colChannelLeftNode.Width = 30;
            // 
            // colChannelLeftCkt
            // 
            styleLeftCkt.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            styleLeftCkt.BackColor = System.Drawing.Color.Silver;
            styleLeftCkt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colChannelLeftCkt.DefaultCellStyle = styleLeftCkt;
            this.colChannelLeftCkt.HeaderText = "Mtr";
            this.colChannelLeftCkt.Name = "colChannelLeftCkt";
            this.colChannelLeftCkt.ReadOnly = true;
            this.colChannelLeftCkt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colChannelLeftCkt.Width = 30;
            // 
            // colChannelPhase
            // 
            stylePhase.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            stylePhase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.colChannelPhase.DefaultCellStyle = stylePhase;
            this.colChannelPhase.HeaderText = "";
            this.colChannelPhase.Name = "colChannelPhase";
            this.colChannelPhase.ReadOnly = true;
            this.colChannelPhase.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colChannelPhase.Width = 30;
            // 
            // colChannelRightCkt
            // 
            styleRightCkt.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            styleRightCkt.BackColor = System.Drawing.Color.Silver;
            styleRightCkt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.colChannelRightCkt.DefaultCellStyle = styleRightCkt;
            this.colChannelRightCkt.HeaderText = "Mtr";
            this.colChannelRightCkt.Name = "colChannelRightCkt";
            this.colChannelRightCkt.ReadOnly = true;
            this.colChannelRightCkt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colChannelRightCkt.Width = 30;
            // 
            // colChannelRightNode
            // 
            styleRightNode.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            styleRightNode.BackColor = System.Drawing.Color.Silver;
            this.colChannelRightNode.DefaultCellStyle = styleRightNode;
            this.colChannelRightNode.HeaderText = "Ch";
            this.colChannelRightNode.Name = "colChannelRightNode";
            this.colChannelRightNode.ReadOnly = true;
            this.colChannelRightNode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colChannelRightNode.Width = 30;
            // 
            // colChannelRightRef
            // 
            this.colChannelRightRef.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            styleRightRef.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colChannelRightRef.DefaultCellStyle = styleRightRef;
            this.colChannelRightRef.HeaderText = "Ref";
            this.colChannelRightRef.Name = "colChannelRightRef";
            this.colChannelRightRef.ReadOnly = true;
            this.colChannelRightRef.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colChannelRightRef.Width = 30;
            // 
            // colChannelRightValue
            // 
            this.colChannelRightValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            styleRightValue.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colChannelRightValue.DefaultCellStyle = styleRightValue;
            this.colChannelRightValue.HeaderText = "Value";
            this.colChannelRightValue.Name = "colChannelRightValue";
            this.colChannelRightValue.ReadOnly = true;
            this.colChannelRightValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colChannelRightTotal
            // 
            this.colChannelRightTotal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            styleRightTotal.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colChannelRightTotal.DefaultCellStyle = styleRightTotal;
            this.colChannelRightTotal.HeaderText = "Total";
            this.colChannelRightTotal.Name = "colChannelRightTotal";
            this.colChannelRightTotal.ReadOnly = true;
            this.colChannelRightTotal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ctlCircuitPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.gridCircuitList);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlCircuitPanel";
            this.Size = new System.Drawing.Size(364, 234);
            ((System.ComponentModel.ISupportInitialize)(this.gridCircuitList)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView gridCircuitList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChannelLeftTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChannelLeftValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChannelLeftRef;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChannelLeftNode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChannelLeftCkt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChannelPhase;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChannelRightCkt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChannelRightNode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChannelRightRef;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChannelRightValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChannelRightTotal;
    }
}
