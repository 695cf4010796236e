/*
 * Lists the energy meters under the selected tree node in a read-only grid, one row per meter,
 * each row tagged with the meter's tree node, whose parent is its class node and grandparent its
 * network node. AssignNode hands PopulateDeviceList to the main form's Poll, which inserts each
 * network's rows once, in network order, and marks the network Listed; FilterList then hides rows
 * outside the selection. DeleteNodes and Clear reset the active node so the next AssignNode
 * repopulates, and the cell painting draws group separators that depend on the nearest visible row
 * above.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Instrument;

namespace NetConfig {
	public partial class ctlDeviceList : UserControl {
		/// <summary>
		/// Taken from ParentForm in AssignNode; PopulateDeviceList uses it, so AssignNode must run
		/// before any population.
		/// </summary>
		private frmMain objMainForm;
		/// <summary>
		/// Tree node whose rows are on show; null makes the next AssignNode repopulate and refilter
		/// even for the same node.
		/// </summary>
		private TreeNode nodeActiveAncestor = null;


		#region Events
		public delegate void DeviceSelectedHandler (object sender, TreeNode nodeDevice);
		public event DeviceSelectedHandler DeviceSelected = null;
		#endregion


		#region Constructor, public methods

		public ctlDeviceList () {
			InitializeComponent ();
		}



		/// <summary>
		/// Also forgets the active node, so the next AssignNode call rebuilds the view.
		/// </summary>
		public void Clear () {
			gridDeviceList.Rows.Clear ();
			nodeActiveAncestor = null;
		}



		/// <summary>
		/// Removes only the first row tagged with this device node; nothing happens if no row
		/// matches.
		/// </summary>
		public void DeletDevice (TreeNode nodeDevice) {
			foreach (DataGridViewRow objRow in gridDeviceList.Rows) {
				if (((TreeNode)objRow.Tag) == nodeDevice) {
					gridDeviceList.Rows.Remove (objRow);
					break;
				}
			}
		}



		/// <summary>
		/// Reselecting the node that is already active does nothing.
		/// </summary>
		public void AssignNode (TreeNode nodeSelected) {
			if (nodeActiveAncestor != nodeSelected) {
				nodeActiveAncestor = nodeSelected;
				objMainForm = (frmMain)(ParentForm);
				objMainForm.Poll (new frmMain.delPollMethod (PopulateDeviceList), 0f);
				FilterList (nodeSelected);
			}
		}



		/// <summary>
		/// Re-reads just the Location cell of the row showing this device; the node's Tag must be
		/// an EnergyMeter.
		/// </summary>
		public void UpdateDeviceSettings (TreeNode nodeDevice) {
			EnergyMeter objDevice = (EnergyMeter)nodeDevice.Tag;

			foreach (DataGridViewRow objRow in gridDeviceList.Rows) {
				if (((TreeNode)objRow.Tag) == nodeDevice) {
					ReadDeviceSettings (objDevice, objRow);
					break;
				}
			}
		}



		/// <summary>
		/// Removes every row whose device lies under nodeAncestor, found by walking each row's node
		/// up to nodeAncestor's level; rows whose walk ends at null go too.
		/// </summary>
		public void DeleteNodes (TreeNode nodeAncestor) {
			TreeNode nodeCurrent, nodeTemp;

			// Mono's grid leaves its current cell on a removed last row, and the next Clear fails on
			// it, so the current cell is let go before rows are taken out.
			gridDeviceList.CurrentCell = null;
			int n = 0;
			// n advances only when a row is kept, since RemoveAt shifts the next row into slot n.
			while (n < gridDeviceList.Rows.Count) {
				nodeCurrent = (TreeNode)gridDeviceList.Rows[n].Tag;
				nodeTemp = nodeCurrent;

				while ((nodeTemp != null) && (nodeTemp.Level > nodeAncestor.Level)) {
					nodeTemp = nodeTemp.Parent;
				}
				if ((nodeTemp == null) || (nodeTemp == nodeAncestor)) {
					gridDeviceList.Rows.RemoveAt (n);
				} else {
					n++;
				}
			}
			// A network node must be listed again when next selected.
			if (nodeAncestor.Level == (int)TreeLevel.Network) {
				((clsNetwork)(nodeAncestor.Tag)).Listed = false;
			}

			nodeActiveAncestor = null;
		}
		#endregion



		/// <summary>
		/// Loads the meters in the tree into the device list.
		/// </summary>
		private delegate void SetMethodCallback ();
		/// <summary>
		/// Calls itself again on the UI thread through Invoke when reached from another thread. A
		/// root selection lists every network, a network lists itself and a class lists its parent
		/// network; any other level leaves nodeClassAncestor null, so all networks are listed.
		/// Networks already Listed are skipped.
		/// </summary>
		private void PopulateDeviceList () {
			if (this.InvokeRequired) {
				SetMethodCallback d = new SetMethodCallback (PopulateDeviceList);
				this.Invoke (d);
				return;
			}

			TreeNode nodeAncestor = nodeActiveAncestor;
			// Climbs to the root so that the networks are its direct children.
			while (nodeAncestor.Level > (int)TreeLevel.Root) {
				nodeAncestor = nodeAncestor.Parent;
			}

			TreeNode nodeClassAncestor = null;
			TreeNode nodeGridTemp;
			DataGridViewRow objRow;
			EnergyMeter objDevice;
			int tListIndex;

			switch ((TreeLevel)(nodeActiveAncestor.Level)) {
				case TreeLevel.Root:
					nodeClassAncestor = null;
					break;
				case TreeLevel.Network:
					nodeClassAncestor = nodeActiveAncestor;
					break;
				case TreeLevel.Class:
					nodeClassAncestor = nodeActiveAncestor.Parent;
					break;
			}

			// tListIndex carries over between networks: they are visited in tree order, so each
			// network's rows land after those of earlier networks.
			tListIndex = 0;
			foreach (TreeNode nodeNetworkAncestor in nodeAncestor.Nodes) {
				if ((nodeClassAncestor == null) || (nodeNetworkAncestor == nodeClassAncestor)) {
					clsNetwork objNetwork = ((clsNetwork)(nodeNetworkAncestor.Tag));

					if (!objNetwork.Listed) {
						int tNumSteps = 0;
						foreach (TreeNode nodeTemp in nodeNetworkAncestor.Nodes) {
							tNumSteps += nodeTemp.Nodes.Count;
						}
						// One progress step per device, summed over all class nodes of this
						// network.
						objMainForm.InitialzeProgressBar (0, tNumSteps);
						Application.DoEvents ();

						// Skips rows of networks whose index is not above this one; e.g. with rows
						// of networks 0 and 2 present, listing network 1 stops at the first
						// network-2 row and inserts there.
						while (tListIndex < gridDeviceList.Rows.Count) {
							nodeGridTemp = (TreeNode)(gridDeviceList.Rows[tListIndex].Tag);
							if ((nodeGridTemp.Parent.Parent).Index > nodeNetworkAncestor.Index) {
								break;
							}
							tListIndex++;
						}

						foreach (TreeNode nodeTemp in nodeNetworkAncestor.Nodes) {
							// Class nodes with a null Tag are skipped together with their devices.
							if (nodeTemp.Tag != null) {
								foreach (TreeNode nodeDevice in nodeTemp.Nodes) {
									if (tListIndex >= gridDeviceList.Rows.Count) {
										gridDeviceList.Rows.Add ();
									} else {
										gridDeviceList.Rows.Insert (tListIndex, 1);
									}
									objRow = gridDeviceList.Rows[tListIndex++];
									objRow.Tag = nodeDevice;
									objDevice = (EnergyMeter)(nodeDevice.Tag);
									objDevice.CircuitNumber = 0;

									objRow.Cells["colAddress"].Value = objDevice.objLink.FetchAddress ();
									objRow.Cells["colClass"].Value = nodeTemp.Text;
									objRow.Cells["colModel"].Value = objDevice.Model;
									objRow.Cells["colSerial"].Value = objDevice.SerialNumber;
									objRow.Cells["colFirmware"].Value = objDevice.FirmwareVersion;

									ReadDeviceSettings (objDevice, objRow);

									objMainForm.ProgressBarValue++;
									// DoEvents after each device lets the progress bar repaint
									// while meters are read.
									Application.DoEvents ();
								}
							}
						}

						objNetwork.Listed = true;
					}
				}
			}

			objMainForm.TerminateProgressBar ();
			gridDeviceList.ClearSelection ();
		}



		/// <summary>
		/// The cell Tag keeps the location string, or null when it could not be read:
		/// NotSupportedException shows "n/a", any other exception shows "&lt;I/O Error&gt;" with
		/// its message as tooltip. The tooltip is cleared first so an old error does not linger
		/// after a good read.
		/// </summary>
		private void ReadDeviceSettings (EnergyMeter objDevice, DataGridViewRow objRow) {
			DataGridViewCell objCell = objRow.Cells["colLocation"];
			objCell.ToolTipText = null;

			try {
				objCell.Tag = objDevice.Location;
				objCell.Value = (string)(objCell.Tag);
			} catch (NotSupportedException) {
				objCell.Tag = null;
				objCell.Value = "n/a";
			} catch (Exception e) {
				objCell.Tag = null;
				objCell.Value = "<I/O Error>";
				objCell.ToolTipText = e.Message;
			}
		}



		/// <summary>
		/// A row stays visible only if walking its device node up to the active node's level lands
		/// on the active node; e.g. with a class node active, rows of other classes in the same
		/// network are hidden.
		/// </summary>
		private void FilterList (TreeNode nodeSelected) {
			TreeNode nodeDevice, nodeTemp;

			foreach (DataGridViewRow objRow in gridDeviceList.Rows) {
				nodeDevice = (TreeNode)objRow.Tag;

				nodeTemp = nodeDevice;
				while ((nodeTemp != null) && (nodeTemp.Level > nodeActiveAncestor.Level)) {
					nodeTemp = nodeTemp.Parent;
				}
				objRow.Visible = (nodeTemp == nodeActiveAncestor);
			}
		}


		private void gridDeviceList_CellDoubleClick (object sender, DataGridViewCellEventArgs e) {
			// The header row has index -1 and is ignored; subscribers get the row's device tree
			// node.
			if ((e.RowIndex >= 0) && (DeviceSelected != null)) {
				DeviceSelected (this, (TreeNode)(gridDeviceList.Rows[e.RowIndex].Tag));
			}
		}

		/// <summary>
		/// Skips header cells and paints data cells itself, setting Handled so the grid draws
		/// nothing more.
		/// </summary>
		private void gridDeviceList_CellPainting (object sender, DataGridViewCellPaintingEventArgs e) {
			if ((e.RowIndex < 0) || (e.ColumnIndex < 0)) {
				return;
			}

			Pen penBlack = new Pen (Color.Black, 3);
			Pen penSilver = new Pen (Color.Silver);
			Rectangle rcCell;
			rcCell = e.CellBounds;
			Rectangle rcBounding = new Rectangle (rcCell.Location, e.CellBounds.Size);
			Point pntUpperLeft = new Point (rcBounding.Left, rcBounding.Top);
			Point pntUpperRight = new Point (rcBounding.Right, rcBounding.Top);
			Point pntLowerLeft = new Point (rcBounding.Left, rcBounding.Bottom);


			DataGridViewCell objCell = gridDeviceList[e.ColumnIndex, e.RowIndex];

			// Separators compare against the nearest visible row above, since filtered rows are
			// hidden.
			int n = e.RowIndex - 1;
			while ((n >= 0) && !gridDeviceList.Rows[n].Visible) {
				n--;
			}
			if (n >= 0) {
				//	There is another row above, so determine whether the line between them should
				//	be drawn in black, which shows a change in network, or drawn in gray.

				clsNetwork objParent = (clsNetwork)(((TreeNode)(gridDeviceList.Rows[e.RowIndex].Tag)).Parent.Parent.Tag);
				clsNetwork objParentAbove = (clsNetwork)(((TreeNode)(gridDeviceList.Rows[n].Tag)).Parent.Parent.Tag);
				String sClass = (String)(((TreeNode)(gridDeviceList.Rows[e.RowIndex].Tag)).Parent.Tag);
				String sClassAbove = (String)(((TreeNode)(gridDeviceList.Rows[n].Tag)).Parent.Tag);

				// A network change gets a thick black top line; in column 0 a row of the same
				// class as the one above gets only its background, so the class name shows once
				// per group; other cells get a thin silver top line.
				if (objParentAbove != objParent) {
					//	Mark network changes
					e.PaintBackground (rcBounding, objCell.Selected);
					e.PaintContent (rcBounding);
					e.Graphics.DrawLine (penBlack, pntUpperLeft, pntUpperRight);
				} else if ((sClass == sClassAbove) && (e.ColumnIndex == 0)) {
					//	Don't draw a line if classes are the same
					e.PaintBackground (rcBounding, objCell.Selected);
				} else {
					//	Otherwise, draw gray lines to distinguish devices.
					e.PaintBackground (rcBounding, objCell.Selected);
					e.Graphics.DrawLine (penSilver, pntUpperLeft, pntUpperRight);
					e.PaintContent (rcBounding);
				}
			} else {
				// The first visible row gets a silver top line.
				e.PaintBackground (rcBounding, objCell.Selected);
				e.Graphics.DrawLine (penSilver, pntUpperLeft, pntUpperRight);
				e.PaintContent (rcBounding);
			}

			// A silver left edge separates columns, as the grid's own cell borders are off.
			e.Graphics.DrawLine (penSilver, pntUpperLeft, pntLowerLeft);

			e.Handled = true;
		}

		/// <summary>
		/// Separators depend on neighbouring rows, so the whole grid is repainted on scroll.
		/// </summary>
		private void gridDeviceList_Scroll (object sender, ScrollEventArgs e) {
			gridDeviceList.Invalidate ();
		}
	}
}
