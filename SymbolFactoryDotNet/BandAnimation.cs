/*
 * Builds and maintains a scrolling WinForms editor of colour bands for one ActiveSymbol or
 * Cutaway. Each band gets a row of controls (caption label, preview panel, style combo, colour
 * button, discrete-value label, divider), plus a breakpoint textbox between consecutive rows, all
 * held in parallel ArrayLists indexed by band. Each band also has its own preview symbol of the
 * same kind in activeSymbolArray, drawn into that row's preview panel. Control changes run
 * UpdateBandAppearance, which restyles the previews and then, through ExchangeBandValue, writes
 * every row back as a band on the edited symbol; UpdateBandControls loads the symbol's bands into
 * the rows. The stopUpdating flag blocks that write-back while rows are built or loaded, and
 * ControlType must be set before SetBandSymbol or any Create method because each branches on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections;
using SymbolFactoryNetEngine;
using NetToolKit;
using LanguageTool;

namespace SymbolFactoryDotNet
{
	internal class BandAnimation
	{
		#region Control Declarations 

		/// <summary>
		/// Scrollable host for every row control; all Create methods add to it, and all lookups
		/// check membership in its Controls collection.
		/// </summary>
		private System.Windows.Forms.Panel MainPanel;
		/// <summary>
		/// Parallel per-band lists: entry i of each list belongs to band i, so every add and remove
		/// must touch all of them at the same index.
		/// </summary>
		private ArrayList LabelCaptionList = new ArrayList();
		/// <summary>
		/// Public so callers can reach the preview panels; painting uses IndexOf on this list to
		/// find which band a panel shows.
		/// </summary>
		public ArrayList PreviewPanelList = new ArrayList();
		private ArrayList StyleComboList= new ArrayList();
		private ArrayList ColorButtonList= new ArrayList();
		/// <summary>
		/// NetColorButton wrappers, one per entry in ColorButtonList, added and removed together
		/// with it; band colours are read from these wrappers, not from the raw buttons.
		/// </summary>
		private ArrayList NetColorButtonList= new ArrayList();
		/// <summary>
		/// Breakpoint textboxes hold one entry fewer than there are bands: entry k is the boundary
		/// between band k and band k+1, so the last band has none.
		/// </summary>
		private ArrayList BandValueTextList= new ArrayList();
		private ArrayList DiscretLableList= new ArrayList();
		private ArrayList DividerList= new ArrayList();

		/// <summary>
		/// One preview symbol per band, ActiveSymbol or Cutaway to match ControlType, each
		/// subscribed to UpdateBandAppearance. It can be shorter than the band list when
		/// CreateActiveSymbol returns early, so readers check its Count before indexing.
		/// </summary>
		public ArrayList activeSymbolArray=new ArrayList();
		#endregion

		#region Private Variables
		/// <summary>
		/// The symbol being edited; which of activeSymbol and cutaway is set is decided by
		/// ControlType.
		/// </summary>
		private ActiveSymbol activeSymbol;
		private Cutaway cutaway;
		/// <summary>
		/// Row index at which the Create methods place their control; callers must set it before
		/// each call.
		/// </summary>
		private int currentControlIndex=0;
		/// <summary>
		/// Row layout: each control's Y is its own base offset minus virticalGap plus row index
		/// times virticalGapMulti, so rows sit 62 pixels apart.
		/// </summary>
		private int virticalGap =10;
		private int virticalGapMulti =62;
		/// <summary>
		/// Target band count during creation or resizing; CreateOneBandControl compares against it
		/// to leave the last row without a textbox.
		/// </summary>
		private int newBandCount=0;
		/// <summary>
		/// While true, UpdateBandAppearance returns at once, so rows that are still being built or
		/// loaded cannot write partial values back into the symbol.
		/// </summary>
		private bool stopUpdating=false;
		/// <summary>
		/// Fallback count: BandCount returns it only when neither symbol exposes a band list, and
		/// the BandCount setter compares new values against it.
		/// </summary>
		private short bandCount=0;
		/// <summary>
		/// Stored as an int and cast to and from AnimationModeOptions by Mode.
		/// </summary>
		private int    mode=(int)AnimationModeOptions.DiscreteColorFill;
		private ControlTypes controlType=default(ControlTypes);
		#endregion
		#region Constructor
		public BandAnimation()
		{
			CreateAllBandControls();
		}
		/// <summary>
		/// Picks the mode by comparing the runtime type name. Any other object is treated as a
		/// Cutaway, and the cast in SetBandSymbol throws if it is not one.
		/// </summary>
		public BandAnimation(System.Windows.Forms.Panel panel,object symbol)
		{
			MainPanel=panel;
			Type t=symbol.GetType();
			if(t.FullName=="SymbolFactoryNetEngine.ActiveSymbol")
			{
				ControlType=ControlTypes.ActiveSymbol;
				SetBandSymbol(ref symbol);
				// Updating stays off while rows are built and the count and mode are applied, so
				// none of these steps writes half-built control values into the symbol.
				stopUpdating=true;
				newBandCount=activeSymbol.BandCount;
				CreateAllBandControls();
				// The setter compares with the bandCount field, still 0 here, so for a count of 1
				// or more it runs and records the count. When the symbol exposes its band list,
				// BandCount already equals that count, so ChangeNumberOfBandControls adds or
				// removes no rows.
				BandCount=activeSymbol.BandCount;
				Mode=activeSymbol.AnimationMode;
				stopUpdating=false;
			}
			else
			{
				ControlType=ControlTypes.Cutaway;
				SetBandSymbol(ref symbol);
				stopUpdating=true;
				newBandCount=cutaway.BandCount;
				CreateAllBandControls();
				BandCount=cutaway.BandCount;
				Mode=cutaway.AnimationMode;
				stopUpdating=false;
			}
			// Loads the symbol's stored colours, styles and breakpoints into the rows with
			// updating off, because setting each combo's SelectedIndex raises its handler, which
			// calls UpdateBandAppearance. The single call afterwards then styles the previews and
			// writes the bands back.
			stopUpdating=true;
			UpdateBandControls(true);
			stopUpdating=false;
			UpdateBandAppearance();
		}
		/// <summary>
		/// Empties and releases every row list, then unsubscribes from the redraw notifications.
		/// </summary>
		~BandAnimation()
		{
			LabelCaptionList.Clear();LabelCaptionList=null;
			PreviewPanelList.Clear();PreviewPanelList=null;
			StyleComboList.Clear();StyleComboList=null;
			ColorButtonList.Clear();ColorButtonList=null;
			NetColorButtonList.Clear();NetColorButtonList=null;
			BandValueTextList.Clear();BandValueTextList=null;
			DiscretLableList.Clear();DiscretLableList=null;
			DividerList.Clear();DividerList=null;
			ClearBandNotification();
		}
		#endregion

		#region Public Properties
		
		/// <summary>
		/// Reads the live count from the edited symbol's band list, cutaway first, and otherwise
		/// falls back to the field. While bands are being added or removed, the value therefore
		/// tracks the symbol, not the rows.
		/// </summary>
		public short BandCount
		{
			get
			{
				if(cutaway!=null && cutaway.GetBands()!=null)return (short)cutaway.GetBands().Count;

				else if(activeSymbol!=null && activeSymbol.GetBands()!=null)return (short)activeSymbol.GetBands().Count;
				else return bandCount;			
			}
			// Values below 1, or equal to the current field, are ignored. Otherwise rows are added
			// or removed, the current mode layout is applied to them, and the previews are
			// refreshed.
			set
			{
				if(value>=1 && value!=bandCount)
				{
					newBandCount=value;
					ChangeNumberOfBandControls(value);
					bandCount=value;
					ChangeModeControls(Mode);
					UpdateBandAppearance();
				}
			}
		}

		/// <summary>
		/// Setting a different mode rearranges the controls before the new value is stored; setting
		/// the same mode does nothing.
		/// </summary>
		public AnimationModeOptions Mode
		{
			get{return (AnimationModeOptions)mode;}
			set
			{
				if(mode!=(int)value)
				{
					ChangeModeControls(value);
					mode=(int)value;
				}
			}
		}

		/// <summary>
		/// Selects between the symbol path and the cutaway path throughout the class; the
		/// constructor sets it before calling SetBandSymbol.
		/// </summary>
		private ControlTypes ControlType
		{
			get{return controlType;}
			set{controlType=value;}
		}



		#endregion
		#region Public Methods
		/// <summary>
		/// Removing with a freshly created delegate works because delegates compare equal by target
		/// and method. Each preview is cast to the type that matches ControlType, and the preview
		/// list is emptied afterwards; with no symbol set, nothing happens.
		/// </summary>
		public void ClearBandNotification()
		{
			if(ControlType==ControlTypes.ActiveSymbol && activeSymbol!=null)
			{
				activeSymbol.callbackNotifyRedraw -= new SymbolFactoryNetEngine.ActiveSymbol.NotifyRedrawDelegate(this.UpdateBandAppearance);
				for(int count=0;count<activeSymbolArray.Count;count++)
				{
					ActiveSymbol symbol=(ActiveSymbol)activeSymbolArray[count];
					symbol.callbackNotifyRedraw -= new SymbolFactoryNetEngine.ActiveSymbol.NotifyRedrawDelegate(this.UpdateBandAppearance);
				}
				activeSymbolArray.Clear();
			}
			else if(ControlType==ControlTypes.Cutaway && cutaway!=null)
			{
				cutaway.callbackNotifyRedraw -= new Cutaway.NotifyRedrawDelegate(this.UpdateBandAppearance);
				for(int count=0;count<activeSymbolArray.Count;count++)
				{
					Cutaway symbol=(Cutaway)activeSymbolArray[count];
					symbol.callbackNotifyRedraw -= new Cutaway.NotifyRedrawDelegate(this.UpdateBandAppearance);
				}
				activeSymbolArray.Clear();
			}

		}

		/// <summary>
		/// ControlType must already be set: it decides which field receives the symbol, and the
		/// cast throws if the object is of the other type. Any previous preview symbols are dropped
		/// from activeSymbolArray.
		/// </summary>
		public void SetBandSymbol(ref Object symbol)
		{
			if(ControlType==ControlTypes.ActiveSymbol)
			{
				activeSymbol=(ActiveSymbol)symbol;
				if(activeSymbolArray!=null)
					activeSymbolArray.Clear();
			}
			else 
			{
				cutaway=(Cutaway)symbol;
				if(activeSymbolArray!=null)
					activeSymbolArray.Clear();
			}
		}

		/// <summary>
		/// Rebuilds the preview list with one ActiveSymbol per band; it reads
		/// activeSymbol.BandCount, so activeSymbol must be set.
		/// </summary>
		public void CreateActiveSymbols()
		{

			if(activeSymbolArray!=null)
				activeSymbolArray.Clear();
			for(int count=0;count<activeSymbol.BandCount;count++)
			{
					CreateActiveSymbol();
			}
		}

		/// <summary>
		/// Creates a full row and one preview symbol for each of BandCount bands, index by index,
		/// then applies the current mode and refreshes the previews. newBandCount must already hold
		/// the final count, so that the last row skips its textbox.
		/// </summary>
		public void CreateAllBandControls()
		{
			for(int count=0;count<BandCount;count++)
			{
				currentControlIndex=count;
				CreateOneBandControl();
				if (ControlType==ControlTypes.ActiveSymbol)CreateActiveSymbol();
				else CreateCutaway();

			}
			ChangeModeControls(Mode);
			UpdateBandAppearance();
		}
		#endregion

		#region Private Methods

		#region BandControlManipulation
		/// <summary>
		/// Scrolling to the top first makes AutoScrollPosition.Y zero, so the positions the Create
		/// methods compute are measured from the panel's origin.
		/// </summary>
		private void ChangeNumberOfBandControls(int count)
		{
			MainPanel.AutoScrollPosition=new Point(MainPanel.AutoScrollPosition.X,0);
			newBandCount=count;
			// Example: going from 5 bands to 3 calls RemoveBands(2), which removes rows 4 and 3;
			// going from 2 to 4 runs the loop for i = 2 and i = 3.
			if(newBandCount<BandCount)
			{
				RemoveBands(BandCount-newBandCount);
			}
			else
			{
				for(int i=BandCount;i<count;i++)
				{
					currentControlIndex=i;
					if (ControlType==ControlTypes.ActiveSymbol)CreateActiveSymbol();
					else CreateCutaway();
					CreateLabelCaption();
					CreatePreviewPanel();
					// The textbox list should end with newBandCount-1 entries. Going from 2 to 4
					// bands it starts with 1 entry, so i = 2 and i = 3 each add one and it ends at
					// 3; the check stops further textboxes once that total is reached.
					if(BandValueTextList!=null)
					{
						if(BandValueTextList.Count!=newBandCount-1)
							CreateBandValueTextbox();
					}
					else
						CreateBandValueTextbox();
					CreateStyleComboBox();
					CreateColorButton();
					currentControlIndex=i;
					CreateDiscreteLabel();
					CreateDivider();
					// Each new band gets a localized default caption, style and colour. When
					// updating is not suspended, the UpdateBandAppearance call in the BandCount
					// setter later overwrites these bands from the row controls through
					// ExchangeBandValue.
					string name;
					name="Band";
					name=LangFuncs.GetString("Band",(i+1).ToString());
					object symbol=activeSymbol;
					if(ControlType==ControlTypes.ActiveSymbol)
					{
						Band band=new Band(0, 0, false, BandStyleOptions.BlinkShaded, Color.Red, name,  ref symbol);
						activeSymbol.SetBand(i, band);
					}
					else
					{
						SymbolFactoryNetEngine.CutawayBands cutawayBand=new SymbolFactoryNetEngine.CutawayBands(0, 0, false, CutawayBandStyleOptions.BandOriginalColor, Color.Red, name); 
						if(cutaway==null)
						{
							Debug.Assert(false,"Cutaway is null in BandAnimation");
						}
						else
							cutaway.SetBand(i, cutawayBand);
					}
		
				}
			}
		}

		/// <summary>
		/// Builds a preview ActiveSymbol wired to UpdateBandAppearance and copies the edited
		/// symbol's image data, handle, type and category into it. When the edited symbol has no
		/// image data, the method returns before adding the preview, which leaves activeSymbolArray
		/// shorter than the band count.
		/// </summary>
		private void CreateActiveSymbol()
		{
			SymbolFactoryNetEngine.ActiveSymbol twoDObject=new ActiveSymbol();
			twoDObject.callbackNotifyRedraw +=new SymbolFactoryNetEngine.ActiveSymbol.NotifyRedrawDelegate(this.UpdateBandAppearance);
			if(activeSymbol!=null)
			{
				string data=activeSymbol.GetData("SwtbOnly");
				if(data==null)
				{

					return;
				}
				twoDObject.SetData(data,"SwtbOnly");
				twoDObject.SymbolHandle=activeSymbol.SymbolHandle;
				twoDObject.SymbolType=activeSymbol.SymbolType;
				twoDObject.CategoryName=activeSymbol.CategoryName;
			}	
			activeSymbolArray.Add(twoDObject);
		}

		/// <summary>
		/// Copies the image data, handle, type, category and sizes of tempSymbol onto the edited
		/// symbol; the preview symbols are not touched. If either symbol is null or there is no
		/// image data, it asserts in debug builds and returns without changes.
		/// </summary>
		public void ChangeSymbolImage(SymbolFactoryNetEngine.ActiveSymbol tempSymbol)
		{
			if(activeSymbol==null || tempSymbol==null)
			{
				Debug.Assert(false,"ChangeSymbolImage: activeSymbol is null");
				return;
			}
			string data=tempSymbol.GetData("SwtbOnly");
			if(data==null)
			{
				Debug.Assert(false," ChangeSymbolImage: No symbol Data found");
				return;
			}
			for(int i=0;i<activeSymbol.BandCount;i++)
			{
				activeSymbol.SetData(data,"SwtbOnly");
				activeSymbol.SymbolHandle=tempSymbol.SymbolHandle;
				activeSymbol.SymbolType=tempSymbol.SymbolType;
				activeSymbol.CategoryName=tempSymbol.CategoryName;
			}
			activeSymbol.originalSize=tempSymbol.originalSize;
			activeSymbol.SymbolSize=tempSymbol.SymbolSize;
		}
		/// <summary>
		/// The local cutaway hides the field. Each preview gets its own new Cutaway wired to
		/// UpdateBandAppearance, with no settings copied; ExchangeCutawayBandProperties is the
		/// method here that copies the edited cutaway's settings onto the previews.
		/// </summary>
		private void CreateCutaway()
		{
			Cutaway cutaway=new Cutaway();
			cutaway.callbackNotifyRedraw +=new Cutaway.NotifyRedrawDelegate(this.UpdateBandAppearance);
			activeSymbolArray.Add(cutaway);
		}
		/// <summary>
		/// Removes the last count rows one at a time. Each pass targets index BandCount-1, and
		/// BandCount reads the symbol's band list, which RemoveBand shortens at the end of the
		/// pass, so the next pass reaches the new last row. The textbox removed is at BandCount-2
		/// because that list is one shorter. Example: 5 bands and count 2 means the first pass
		/// removes row 4 and textbox 3, and the second removes row 3 and textbox 2.
		/// </summary>
		private void RemoveBands(int count)
		{
			if(count==1 && BandCount==1)		// for the first case
			{
				if(MainPanel.Controls.Contains((Control)BandValueTextList[0]))
				{
					MainPanel.Controls.Remove((Control)BandValueTextList[0]);
					BandValueTextList.RemoveAt(0);
				}
			}
			for(int i=1;i<=count;i++)
			{
				if(MainPanel.Controls.Contains((Control)LabelCaptionList[BandCount-1]))
				{
					MainPanel.Controls.Remove(
						(Control)LabelCaptionList[BandCount-1]);
					LabelCaptionList.RemoveAt(BandCount-1);
				}
				if(MainPanel.Controls.Contains((Control)PreviewPanelList[BandCount-1]))
				{
					MainPanel.Controls.Remove(
						(Control)PreviewPanelList[BandCount-1]);
					PreviewPanelList.RemoveAt(BandCount-1);
				}
				if(MainPanel.Controls.Contains((Control)StyleComboList[BandCount-1]))
				{
					MainPanel.Controls.Remove(
						(Control)StyleComboList[BandCount-1]);
					StyleComboList.RemoveAt(BandCount-1);
				}
				if(MainPanel.Controls.Contains((Control)ColorButtonList[BandCount-1]))
				{
					MainPanel.Controls.Remove(
						(Control)ColorButtonList[BandCount-1]);
					// The wrapper shares the button's index and is dropped together with it.
					ColorButtonList.RemoveAt(BandCount-1);
					NetColorButtonList.RemoveAt(BandCount-1);
				}
				if(MainPanel.Controls.Contains((Control)BandValueTextList[BandCount-2]))
				{
					MainPanel.Controls.Remove(
						(Control)BandValueTextList[BandCount-2]);
					BandValueTextList.RemoveAt(BandCount-2);
				}
				if(MainPanel.Controls.Contains((Control)DiscretLableList[BandCount-1]))
				{
					MainPanel.Controls.Remove(
						(Control)DiscretLableList[BandCount-1]);
					DiscretLableList.RemoveAt(BandCount-1);
				}
				if(MainPanel.Controls.Contains((Control)DividerList[BandCount-1]))
				{
					MainPanel.Controls.Remove(
						(Control)DividerList[BandCount-1]);
					DividerList.RemoveAt(BandCount-1);
				}
				if(ControlType==ControlTypes.Cutaway)
				{
					cutaway.RemoveBand((BandCount-1));
				}
				else
				{
					if(ControlType==ControlTypes.ActiveSymbol)
					{
						
						activeSymbol.RemoveBand((BandCount-1));
					}
				}
			}
		}

		/// <summary>
		/// Builds one complete row at currentControlIndex. Only the last row skips the textbox:
		/// with newBandCount 3, rows 0 and 1 get one and row 2 does not.
		/// </summary>
		private void CreateOneBandControl()
		{
			CreateLabelCaption();
			CreatePreviewPanel();
			CreateStyleComboBox();
			CreateColorButton();
			if(currentControlIndex!=newBandCount-1)
				CreateBandValueTextbox();
			CreateDiscreteLabel();
			CreateDivider();
		}

		private void CreateLabelCaption()
		{
			// AutoScrollPosition.Y is zero or negative, so adding it converts a layout offset into
			// the panel's current client coordinates. Example for row 2 when unscrolled: 35 - 10 +
			// 2*62 = 149.
			int osY = 35+MainPanel.AutoScrollPosition.Y-virticalGap;
			int posX = 16;
		
			Label label = new Label();
			LabelCaptionList.Add(label); 
			MainPanel.Controls.Add(label);
			label.Size = new System.Drawing.Size(80, 16);
			label.Location = new System.Drawing.Point(posX, (osY+currentControlIndex*virticalGapMulti));
			// Defaults to the localized band label numbered from 1, and uses the stored caption
			// instead when the symbol already has a band at this index.
			string caption=LangFuncs.GetString("Band",(currentControlIndex+1).ToString());
			if(ControlType==ControlTypes.ActiveSymbol)
			{
				if(activeSymbol!=null)
				{
					Band band=activeSymbol.GetBand(currentControlIndex);
					if(band!=null)caption=band.BandCaption;

				}
			}
			else
			{
				if(cutaway!=null)
				{
					SymbolFactoryNetEngine.CutawayBands band=cutaway.GetBand(currentControlIndex);
					if(band!=null)caption=band.BandCaption;
				}
			}
			label.Text=caption;
		}

		private void CreatePreviewPanel()
		{
			int osY = 11+MainPanel.AutoScrollPosition.Y-virticalGap;
			int posX = 104;
			Panel panel = new Panel();
			panel.BorderStyle =System.Windows.Forms.BorderStyle.None;
			PreviewPanelList.Add(panel); 
			MainPanel.Controls.Add(panel);
			// Symbol previews get a 56x56 square; cutaway previews get a 20x50 strip shifted 20
			// pixels right.
			if(ControlType==ControlTypes.ActiveSymbol)
			{
				panel.Size = new System.Drawing.Size(56, 56);
				panel.Location = new System.Drawing.Point(posX, (osY+currentControlIndex*virticalGapMulti+2));
			}
			else
			{
				panel.Size = new System.Drawing.Size(20, 50);
				panel.Location = new System.Drawing.Point(posX+20, (osY+currentControlIndex*virticalGapMulti+6));
			
			}
			// Painting looks up this panel's index in PreviewPanelList to find which preview
			// symbol to draw.
			panel.Paint += new PaintEventHandler(this.PreviewPanel_Paint);
		}

		private void CreateStyleComboBox()
		{
			int osY = 27+MainPanel.AutoScrollPosition.Y-virticalGap;
			int posX = 200;
			ComboBox combo = new ComboBox();
			StyleComboList.Add(combo); 
			MainPanel.Controls.Add(combo);
			combo.Size = new System.Drawing.Size(121, 21);
			combo.Location = new System.Drawing.Point(posX, (osY+currentControlIndex*virticalGapMulti));
			// The list-only style blocks free text, so SelectedIndex is either -1 or a position in
			// the style names.
			combo.DropDownStyle=ComboBoxStyle.DropDownList;
			if(ControlType ==ControlTypes.ActiveSymbol)
					PopulateCombo(combo,FillBandStyleString());
			else
					PopulateCombo(combo,FillCutawayBandStyleString());
			// The first style is selected before the handler is attached, so this initial
			// selection does not trigger UpdateBandAppearance.
			combo.SelectedIndex=0;
			combo.SelectedIndexChanged +=new EventHandler(comboBox_StyleSelectedIndexChanged);
		}
		private void CreateColorButton()
		{
			int osY = 27+MainPanel.AutoScrollPosition.Y-virticalGap;
			int posX = 344;
			Button button = new Button();
			// The button starts disabled and flat; EnableControls and the style handler show and
			// enable it only for styles that use a band colour.
			button.Enabled=false;
			button.FlatStyle=FlatStyle.Popup;
			button.Size = new System.Drawing.Size(32, 23);
			button.Location = new System.Drawing.Point(posX, (osY+currentControlIndex*virticalGapMulti));
			ColorButtonList.Add(button);
			MainPanel.Controls.Add(button);
			// The wrapper stores the colour and raises ColorChangedEvent, and it is added at the
			// same index as its button. Its starting colour is the edited symbol's fill colour in
			// symbol mode and is left unset for cutaways.
			NetColorButton netButton=new NetColorButton(button);
			if(activeSymbol!=null)netButton.ButtonColor=activeSymbol.FillColor;
			netButton.Enabled=false;
			netButton.ColorChangedEvent +=new NetToolKit.NetColorButton.ColorChangedDelegate(colorButton_ColorChangedEvent);
			NetColorButtonList.Add(netButton);
		}


		private void CreateBandValueTextbox()
		{
			// Textboxes are placed by their own count, not by currentControlIndex. The base offset
			// of 67 puts each one near the divider below its row, between that band and the next.
			// Example: the second textbox sits at 67 - 10 + 1*62 = 119 when unscrolled.
			int osY = 67+MainPanel.AutoScrollPosition.Y-virticalGap;
			int posX = 400;
			TextBox textbox = new TextBox();
			BandValueTextList.Add(textbox); 
			MainPanel.Controls.Add(textbox);
			textbox.Size = new System.Drawing.Size(72, 20);
			textbox.Location = new System.Drawing.Point(posX, (osY+(BandValueTextList.Count-1)*virticalGapMulti));
			// Starts at 0 so that parsing in ExchangeBandValue and GetAnalogBandValue succeeds
			// before anything is typed.
			textbox.Text="0";
			textbox.TextChanged +=new EventHandler(this.textBox_TextChanged);
			textbox.KeyPress +=new KeyPressEventHandler(this.textBox_KeyPress);
		}
		private void CreateDiscreteLabel()
		{
			// Unlike the other controls, this offset does not subtract virticalGap. The label
			// stays hidden until discrete mode shows it.
			int osY = 22+MainPanel.AutoScrollPosition.Y;
			int posX = 400;
			System.Windows.Forms.Label label = new Label();
			label.Visible=false;
			DiscretLableList.Add(label); 
			MainPanel.Controls.Add(label);
			label.Size = new System.Drawing.Size(152, 21);
			label.Location = new System.Drawing.Point(posX, (osY+currentControlIndex*virticalGapMulti));
			// Built from the 'WhenDV=' string resource, with the localized discrete-value label
			// and the band number counted from 1 as its argument.
			label.Text=LangFuncs.GetString("WhenDV=",LangFuncs.GetString("DiscreteValue")+(currentControlIndex+1).ToString());
			label.Parent=MainPanel;
		}
		private void CreateDivider()
		{
			// A 1-pixel horizontal line under each row, drawn in the system window-frame colour.
			int osY = 72+MainPanel.AutoScrollPosition.Y-virticalGap;
			int posX = 16;
			PictureBox pic=new PictureBox();
			DividerList.Add(pic); 
			MainPanel.Controls.Add(pic);
			pic.Size = new System.Drawing.Size(368, 1);
			pic.Location = new System.Drawing.Point(posX, (osY+currentControlIndex*virticalGapMulti));
			pic.BackColor=Color.FromKnownColor(KnownColor.WindowFrame);
		}
		#endregion

		#region AnalogDiscreteHandling
		/// <summary>
		/// Analog modes (plain and integer) show the breakpoint textboxes and hide the discrete
		/// labels; discrete mode does the reverse; any other mode, such as None, hides both and
		/// disables the rows. Scrolling to the top first keeps the position adjustments relative to
		/// an unscrolled panel.
		/// </summary>
		private void ChangeModeControls(AnimationModeOptions newMode)
		{
			MainPanel.AutoScrollPosition=new Point(MainPanel.AutoScrollPosition.X,0);

			if(newMode==AnimationModeOptions.AnalogColorFill ||newMode==AnimationModeOptions.AnalogIntegerColorFill)
			{
				ShowHideDiscreteBands(false);
				ShowHideAnalogBands(true);
				EnableControls(true);
			}
			else if(newMode==AnimationModeOptions.DiscreteColorFill)
			{
				ShowHideAnalogBands(false);
				ShowHideDiscreteBands(true);
				EnableControls(true);
			}
			else
			{
				ShowHideAnalogBands(false);
				ShowHideDiscreteBands(false);
				EnableControls(false);
			}
		}
		/// <summary>
		/// Returns early while any row list is missing or empty, so it does nothing before rows
		/// exist. Each control is found through MainPanel.Controls, so a control already removed
		/// from the panel is skipped.
		/// </summary>
		private void EnableControls(bool needToEnable)
		{

			if(BandValueTextList==null || DiscretLableList==null || NetColorButtonList==null || StyleComboList==null)return;
			if(BandValueTextList.Count==0 || NetColorButtonList.Count==0 || StyleComboList.Count==0)return;
			for(int count=0;count<BandCount;count++)
			{
				
				if(BandValueTextList.Count>count)
					if(MainPanel.Controls.Contains((Control)BandValueTextList[count]))
					{
						int index=MainPanel.Controls.IndexOf((Control)BandValueTextList[count]);
						MainPanel.Controls[index].Enabled=needToEnable;
					}
				if(MainPanel.Controls.Contains((Control)DiscretLableList[count]))
				{
				int index=MainPanel.Controls.IndexOf((Control)DiscretLableList[count]);
				MainPanel.Controls[index].Enabled=needToEnable;
				}
				if(ColorButtonList.Count>count)
				if(MainPanel.Controls.Contains((Control)ColorButtonList[count]))
					if(StyleComboList.Count>count)
						if(MainPanel.Controls.Contains((Control)StyleComboList[count]))
						{
							int index=MainPanel.Controls.IndexOf((Control)ColorButtonList[count]);
							int itemIndex=((ComboBox)StyleComboList[count]).SelectedIndex;
							// Indices 0 and 3 are Original and BlinkInvisible in the symbol style
							// list; neither uses a band colour, so the button is hidden and
							// disabled. The cutaway list has only three entries, so there only
							// index 0 hides the button.
							if(itemIndex==0 || itemIndex==3)
							{
								MainPanel.Controls[index].Visible=false;
								MainPanel.Controls[index].Location =new System.Drawing.Point(MainPanel.Controls[index].Location.X,MainPanel.Controls[index].Location.Y+MainPanel.AutoScrollPosition.Y);
									
								MainPanel.Controls[index].Enabled =false;
								((Button)MainPanel.Controls[index]).FlatStyle=FlatStyle.Popup;
							}
							else
							{
								MainPanel.Controls[index].Visible =true;
							MainPanel.Controls[index].Enabled =needToEnable;
							// Other styles show the button, which is enabled and raised only when
							// the rows are being enabled.
							if(needToEnable)
								((Button)MainPanel.Controls[index]).FlatStyle=FlatStyle.Standard;
							else
								((Button)MainPanel.Controls[index]).FlatStyle=FlatStyle.Popup;
							
							}
						}
				if(StyleComboList.Count>count)
				if(MainPanel.Controls.Contains((Control)StyleComboList[count]))
				{
				int index=MainPanel.Controls.IndexOf((Control)StyleComboList[count]);
					MainPanel.Controls[index].Enabled =needToEnable;
				}
			}
		}

		/// <summary>
		/// Stops at the first band without a textbox; the last band never has one.
		/// </summary>
		private void ShowHideAnalogBands(bool show)
		{
			if(BandValueTextList!=null && BandValueTextList.Count!=0)
			{
				for(int count=0;count<BandCount;count++)
				{
					if(BandValueTextList.Count<=count)return;
					if(MainPanel.Controls.Contains((Control)BandValueTextList[count]))
					{
						int index=MainPanel.Controls.IndexOf((Control)BandValueTextList[count]);
						MainPanel.Controls[index].Visible =show;
					}
					
				}
			}
		}
		/// <summary>
		/// Toggles the discrete-value label of each band whose label is still on the panel.
		/// </summary>
		private void ShowHideDiscreteBands(bool show)
		{
			if(DiscretLableList!=null && DiscretLableList.Count!=0)
			{
				for(int count=0;count<BandCount;count++)
				{
					if(MainPanel.Controls.Contains((Control)DiscretLableList[count]))
					{
						int index=MainPanel.Controls.IndexOf((Control)DiscretLableList[count]);
						MainPanel.Controls[index].Visible =show;
					}
					
				}
			}
		}
		#endregion
		#region Get,Fill And Populate methods

		/// <summary>
		/// Returns the colour held by the band's NetColorButton. For an out-of-range index or a
		/// null entry, it asserts in debug builds and returns Transparent.
		/// </summary>
		public Color GetBandColor(int index)
		{
			if(index>=NetColorButtonList.Count || index<0)
			{
				Debug.Assert(false,"GetBandColor(): Invalid Index");
				return Color.Transparent;
			}
			NetToolKit.NetColorButton netColorButton=(NetToolKit.NetColorButton)NetColorButtonList[index];
			if(netColorButton==null)
			{
				Debug.Assert(false,"GetBandColor(): NetColorButton is null");
				return Color.Transparent;
			}
			return netColorButton.ButtonColor;
		}

		/// <summary>
		/// The style is the combo's selected position, which other code casts directly to
		/// BandStyleOptions or CutawayBandStyleOptions; an out-of-range index gives 0, the Original
		/// entry.
		/// </summary>
		public int GetBandStyle(int index)
		{
			if(index>=StyleComboList.Count || index<0)
			{
				Debug.Assert(false,"GetBandStyle(): Index invalid");
				return 0;
			}
			ComboBox colorComboBox=(ComboBox)StyleComboList[index];
			if(colorComboBox==null)return 0;
			return colorComboBox.SelectedIndex;
		}
		/// <summary>
		/// Parses the breakpoint text as a base-10 integer. Text such as '2.5' or '-' fails and
		/// yields 0 after an assertion; an index with no textbox, including the last band, also
		/// yields 0.
		/// </summary>
		public int GetAnalogBandValue(int index)
		{
			if(index>=BandValueTextList.Count || index<0)
			{
				Debug.Assert(false,"GetAnalogBandValue(): Index invalid");
				return 0;
			}
			TextBox analogBox=(TextBox)BandValueTextList[index];
			if(analogBox==null)return 0;
			try
			{
				return Convert.ToInt32(analogBox.Text,10);
			}
			catch
			{
				Debug.Assert(false,"Unable to convert AnalogTextBox data to integer");
			}
			return 0;
		}
		/// <summary>
		/// The order fixes the meaning of each combo index: SelectedIndex is cast directly to
		/// BandStyleOptions and also tested as 0 and 3 elsewhere, so the casts rely on this order
		/// matching the enum.
		/// </summary>
		public string FillBandStyleString()
		{
			return "Original,Shaded,Solid,BlinkInvisible,BlinkShaded,BlinkSolid";
		}
		/// <summary>
		/// These positions are the cutaway style numbers that UpdateBandAppearance branches on and
		/// that ExchangeBandValue casts to CutawayBandStyleOptions.
		/// </summary>
		public string FillCutawayBandStyleString()
		{
			return "Original,Change,Blink";
		}
		/// <summary>
		/// Comma list of animation mode names; nothing in this class calls it.
		/// </summary>
		public string FillAnimationModeString()
		{
			return "None,AnalogColorFill,DiscreteColorFill,AnalogIntegerColorFill";
		}
		
		/// <summary>
		/// Splits on commas and adds each name through LangFuncs, so the displayed text is
		/// localized while item positions keep the list's order.
		/// </summary>
		private void PopulateCombo(ComboBox comboBox,string data)
		{
			string[] arr=data.Split(new char []{','});
			foreach(string str in arr)
				comboBox.Items.Add(LangFuncs.GetString(str));
		}
		#endregion
		#region Event Handling
		/// <summary>
		/// Any colour change simply reruns UpdateBandAppearance, which rereads every button's
		/// colour.
		/// </summary>
		private void colorButton_ColorChangedEvent(object sender,System.Drawing.Color color) 
		{
			NetToolKit.NetColorButton netColorButton=(NetToolKit.NetColorButton)sender;
			if(NetColorButtonList.Contains(netColorButton))
			{
				int index=NetColorButtonList.IndexOf(netColorButton);
			}
			UpdateBandAppearance();
		}
		
		/// <summary>
		/// Restyles each band's preview from its row, repaints the preview panels, and then writes
		/// all rows back as bands on the edited symbol through ExchangeBandValue. Bands without a
		/// preview symbol are skipped, and any exception is reported in a message box with the
		/// exception text as its caption.
		/// </summary>
		public void UpdateBandAppearance()
		{
			if(stopUpdating)return;
			try
			{
				for(int count=0;count<BandCount;count++)
				{
					int style=GetBandStyle(count);
					if(count>=activeSymbolArray.Count || count<0)continue;
					if(ControlType==ControlTypes.ActiveSymbol)
					{
						((ActiveSymbol)activeSymbolArray[count]).ActiveBlinkMode=GetBlinkModeFromBandStyle((BandStyleOptions)style);
		
						// Original copies the edited symbol's fill and blink settings unchanged.
						// Otherwise the blink mode just set decides: no blink (Shaded, Solid)
						// fills with the style's fill mode and the band colour; Invisible keeps
						// the symbol's fill; BlinkShaded and BlinkSolid keep the fill and blink in
						// the band colour. Example: style 4, BlinkShaded, gives blink mode Shaded,
						// so the last branch runs.
						if(style==0) //original style
						{
							((ActiveSymbol)activeSymbolArray[count]).ActiveFillColorMode=activeSymbol.ActiveFillColorMode;
							((ActiveSymbol)activeSymbolArray[count]).ActiveFillColor=activeSymbol.ActiveFillColor;
							((ActiveSymbol)activeSymbolArray[count]).ActiveBlinkMode=activeSymbol.ActiveBlinkMode;
							((ActiveSymbol)activeSymbolArray[count]).BlinkColor=activeSymbol.BlinkColor;
						}
						else if(((ActiveSymbol)activeSymbolArray[count]).ActiveBlinkMode==BlinkModeOptions.NoBlink)
						{
							((ActiveSymbol)activeSymbolArray[count]).ActiveFillColorMode=GetFillColorModeFromBandStyle((BandStyleOptions)style);
							((ActiveSymbol)activeSymbolArray[count]).ActiveFillColor=GetBandColor(count);
						}
						else if (((ActiveSymbol)activeSymbolArray[count]).ActiveBlinkMode==BlinkModeOptions.Invisible)
						{
							((ActiveSymbol)activeSymbolArray[count]).ActiveFillColorMode=activeSymbol.ActiveFillColorMode;
							((ActiveSymbol)activeSymbolArray[count]).ActiveFillColor=activeSymbol.ActiveFillColor;
						}
						else
						{
							((ActiveSymbol)activeSymbolArray[count]).BlinkColor=GetBandColor(count);
							((ActiveSymbol)activeSymbolArray[count]).ActiveFillColorMode=activeSymbol.ActiveFillColorMode;
							((ActiveSymbol)activeSymbolArray[count]).ActiveFillColor=activeSymbol.ActiveFillColor;
						}
				
					}
					else
					{
						// Cutaway style 0 copies the edited cutaway's colours and blink mode;
						// style 1 fills with the band colour without blinking; style 2 keeps the
						// edited fill and blinks in the band colour.
						if(style==0) //original style
						{
							((Cutaway)activeSymbolArray[count]).ActiveFillColor=cutaway.ActiveFillColor;
							((Cutaway)activeSymbolArray[count]).ActiveBlinkColor=cutaway.BlinkColor;
							((Cutaway)activeSymbolArray[count]).ActiveBlinkMode=cutaway.ActiveBlinkMode;
						}
						
						else if(style==1)
						{
							((Cutaway)activeSymbolArray[count]).ActiveFillColor=GetBandColor(count);
							((Cutaway)activeSymbolArray[count]).ActiveBlinkMode=CutawayBlinkModeOptions.CutawayNoBlink;
						}
						else if (style==2)
						{
							((Cutaway)activeSymbolArray[count]).ActiveFillColor=cutaway.ActiveFillColor;
							((Cutaway)activeSymbolArray[count]).ActiveBlinkColor=GetBandColor(count);
							((Cutaway)activeSymbolArray[count]).ActiveBlinkMode=CutawayBlinkModeOptions.CutawayBlink;
						}
					}		
					((Panel)this.PreviewPanelList[count]).Invalidate();
				}
				
				// Runs inside the try, so a failure while writing the bands back is reported the
				// same way as a failure while restyling.
				ExchangeBandValue();
			}
			catch(Exception ex)
			{
				MessageBox.Show("Unable to Update Band controls",ex.Message);
			}
		}

		/// <summary>
		/// The blinking styles and Original leave the base fill untouched; only Shaded and Solid
		/// change the fill mode.
		/// </summary>
		private  FillColorModeOptions GetFillColorModeFromBandStyle(BandStyleOptions bandStyle)
		{
			switch(bandStyle)
			{
				case BandStyleOptions.Original:
				case BandStyleOptions.BlinkInvisible:
				case BandStyleOptions.BlinkShaded:
				case BandStyleOptions.BlinkSolid:
					return FillColorModeOptions.Original;
				case BandStyleOptions.Shaded:
					return FillColorModeOptions.Shaded;
				case BandStyleOptions.Solid:
					return FillColorModeOptions.Solid;
				default:
					Debug.Assert(false,"GetFillColorMode from bandStyle");
					return FillColorModeOptions.Original;
			}
		}
		/// <summary>
		/// Maps each style to the blink mode used by UpdateBandAppearance; the non-blinking styles
		/// map to NoBlink.
		/// </summary>
		private  BlinkModeOptions GetBlinkModeFromBandStyle(BandStyleOptions bandStyle)
		{
			switch(bandStyle)
			{
				case BandStyleOptions.Original:
				case BandStyleOptions.Shaded:
				case BandStyleOptions.Solid:
					return BlinkModeOptions.NoBlink;
				case BandStyleOptions.BlinkInvisible:
					return BlinkModeOptions.Invisible;
				case BandStyleOptions.BlinkShaded:
					return BlinkModeOptions.Shaded;
				case BandStyleOptions.BlinkSolid:
					return BlinkModeOptions.Solid;
				default:
					Debug.Assert(false,"GetBlink mode from band style");
					return BlinkModeOptions.NoBlink;
			}
		}
		/// <summary>
		/// Draws the preview symbol at the panel's list index into the panel. Panels no longer on
		/// MainPanel, panels without a matching preview symbol, and symbol previews with an empty
		/// canvas are left blank; errors show a message box.
		/// </summary>
		private void PreviewPanel_Paint(object sender, PaintEventArgs e)
		{
			Panel panel=(Panel)sender;
			if(PreviewPanelList==null)
			{
			}
			else
			{
				try
				{
					if(MainPanel.Controls.Contains(panel))
					{
						int index=PreviewPanelList.IndexOf(panel);
						if(index>=activeSymbolArray.Count || index<0)return;
						if(ControlType==ControlTypes.Cutaway)
						{
							Cutaway cut=(Cutaway)activeSymbolArray[index];
							// A new preview drawer is built on every paint and draws immediately.
							CutawayPreview preViewSymbol=new CutawayPreview(panel,ref cut);
							preViewSymbol.DrawPreview();
						}
						else
						{
							ActiveSymbol activePanel=(ActiveSymbol)activeSymbolArray[index];
							if(activePanel==null || activePanel.GetCanvasSize()==new Size(0,0))return;
							SymbolPreview preViewSymbol=new SymbolPreview(panel,ref activePanel);
							preViewSymbol.DrawPreview();
						}
					}
				}
				catch(Exception ex)
				{
					MessageBox.Show("Unable to Draw Preview",ex.Message);
				}
			}
		}
		/// <summary>
		/// Fills the breakpoint textboxes, one per band boundary, from the list's values in order,
		/// stopping when either the textboxes or the list run out. A null list asserts in debug
		/// builds and changes nothing.
		/// </summary>
		public void SetAnalogBandValue(ArrayList list)
		{
			if(list==null)
			{
				Debug.Assert(false,"SetAnalogBandValue: null value");
				return;
			}
			for(int count=0;count<BandCount-1;count++)
			{
				if(BandValueTextList.Count==0 || BandValueTextList.Count<=count || list.Count<=count)return;
				if(MainPanel.Controls.Contains((Control)BandValueTextList[count]))
				{
					int index=MainPanel.Controls.IndexOf((Control)BandValueTextList[count]);
					((TextBox)(MainPanel.Controls[index])).Text=list[count].ToString();
				}
			}
		}
		/// <summary>
		/// Copies the edited symbol's bands into the rows: colour into the button wrapper, style
		/// into the combo, and breakpoint into the textbox for every band except the last. Only
		/// true does anything, and it returns early while no rows exist. Setting SelectedIndex
		/// raises the style handler, which is why the constructor suspends updating around this
		/// call.
		/// </summary>
		private void UpdateBandControls(bool toPropertyPage)
		{
			if(BandValueTextList==null || NetColorButtonList==null || StyleComboList==null)return;
			if(NetColorButtonList.Count==0 || StyleComboList.Count==0)return;
			if(toPropertyPage)
			{
				if(ControlType==ControlTypes.Cutaway)
				{
					for(int count=0;count<BandCount;count++)
					{
						SymbolFactoryNetEngine.CutawayBands band=cutaway.GetBand(count);
						((NetColorButton)NetColorButtonList[count]).ButtonColor=band.BandColor;
						((ComboBox)(StyleComboList[count])).SelectedIndex=(int)band.BandStyle;
						if(count<BandCount-1)
						{
							((TextBox)(BandValueTextList[count])).Text=band.BandBreakPoint.ToString();
							// In AnalogIntegerColorFill, the integer breakpoint replaces the text
							// just written.
							if(Mode ==SymbolFactoryNetEngine.AnimationModeOptions.AnalogIntegerColorFill)
								((TextBox)(BandValueTextList[count])).Text=band.BandIntBreakPoint.ToString();
						}
					}
				}
					
				else if(ControlType==ControlTypes.ActiveSymbol)
				{
					for(int count=0;count<BandCount;count++)
					{
						Band band=activeSymbol.GetBand(count);
						((NetColorButton)NetColorButtonList[count]).ButtonColor=band.BandColor;
						((ComboBox)(StyleComboList[count])).SelectedIndex=(int)band.BandStyle;
						if(count<BandCount-1)
						{
							((TextBox)(BandValueTextList[count])).Text=band.BandBreakPoint.ToString();
							if(Mode ==SymbolFactoryNetEngine.AnimationModeOptions.AnalogIntegerColorFill)
								((TextBox)(BandValueTextList[count])).Text=band.BandIntBreakPoint.ToString();
						// An empty breakpoint string becomes 0 so that later parsing succeeds.
						if(((TextBox)(BandValueTextList[count])).Text =="")
							((TextBox)(BandValueTextList[count])).Text="0";
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Validates on every change; a lone '-' is allowed as the start of a negative number.
		/// Invalid text gets the focus back and a message, but it is left in the box.
		/// </summary>
		private void textBox_TextChanged(object sender,System.EventArgs e)
		{
			TextBox box=(TextBox)sender;
			if(BandValueTextList.Contains(box))
			{
				int index=BandValueTextList.IndexOf(box);
				if(box.Text=="-")return;
				double val=0;
				bool success=NetString.GetDoubleValue(box.Text,ref val);
				if(!success)
				{
					box.Focus();
					MessageBox.Show("Enter Valid Breakpoint");
				}

			}
		
		}
		/// <summary>
		/// When the edited item's mode is AnalogIntegerColorFill, the decimal point is blocked, so
		/// only whole breakpoints can be typed.
		/// </summary>
		private void textBox_KeyPress(object sender,KeyPressEventArgs e) 
		{ 
			if(ControlType==ControlTypes.ActiveSymbol)
			{
				if(activeSymbol!=null && activeSymbol.AnimationMode ==SymbolFactoryNetEngine.AnimationModeOptions.AnalogIntegerColorFill && e.KeyChar=='.')
				{
					e.Handled=true;
					return;
				}

			}
			else
			{
				if(cutaway!=null && cutaway.AnimationMode ==SymbolFactoryNetEngine.AnimationModeOptions.AnalogIntegerColorFill && e.KeyChar=='.')
				{
					e.Handled=true;
					return;
				}

			}
			// Digits, backspace (8), '.' and '-' pass, and every other key is rejected.
			if(!Char.IsNumber(e.KeyChar) && e.KeyChar!=8 && e.KeyChar!='.' && e.KeyChar!='-') 
			{
				e.Handled=true; 
			} 
		} 
		#region ComboBoxEvents
		/// <summary>
		/// Shows or hides the row's colour button for the newly chosen style, then reruns
		/// UpdateBandAppearance. The variable style holds the combo's row index, which is also the
		/// index of its colour button.
		/// </summary>
		private void comboBox_StyleSelectedIndexChanged(object sender,System.EventArgs e)
		{
			ComboBox box=(ComboBox)sender;
			if(MainPanel.Controls.Contains(box) && StyleComboList!=null)
				if(StyleComboList.Contains(box))
				{
					int style=StyleComboList.IndexOf(box);
					if(ColorButtonList!=null)
						if(ColorButtonList.Count>style)
						{
							int index=MainPanel.Controls.IndexOf((Control)ColorButtonList[style]);
							// Original and, for symbols, BlinkInvisible need no colour, so the
							// button is hidden.
							if(box.SelectedIndex==3 || box.SelectedIndex==0)
							{
								MainPanel.Controls[index].Visible=false;
							}
							else
							{
								// With AnimationMode None, the button is shown but disabled and
								// flat; in any other mode it is enabled and raised. In both cases
								// it is moved to the combo's current Y so it lines up with its row
								// after scrolling.
								bool canSetWaterLine=false;
								if(ControlType==ControlTypes.Cutaway && cutaway.AnimationMode ==SymbolFactoryNetEngine.AnimationModeOptions.None)canSetWaterLine=true;
								else if(ControlType==ControlTypes.ActiveSymbol && activeSymbol.AnimationMode ==SymbolFactoryNetEngine.AnimationModeOptions.None)canSetWaterLine=true;

								if(canSetWaterLine)
								{
									MainPanel.Controls[index].Visible=true;
									MainPanel.Controls[index].Enabled=false;
									MainPanel.Controls[index].Location =new System.Drawing.Point(MainPanel.Controls[index].Location.X,box.Location.Y);
									((Button)MainPanel.Controls[index]).FlatStyle=FlatStyle.Popup;

								}
								else
								{
									MainPanel.Controls[index].Visible=true;
									MainPanel.Controls[index].Enabled=true;
									MainPanel.Controls[index].Location =new System.Drawing.Point(MainPanel.Controls[index].Location.X,box.Location.Y);
									((Button)MainPanel.Controls[index]).FlatStyle=FlatStyle.Standard;
								}
							}
						}
				}
			
			UpdateBandAppearance();
		}
		#endregion 
		#region Underlying symbol exchange 
		/// <summary>
		/// Copies the edited cutaway's level range, colours, water surface, multi-colour fill,
		/// border and blink settings onto every preview cutaway that exists. Entries are cast to
		/// Cutaway, so this applies only in Cutaway mode.
		/// </summary>
		public void ExchangeCutawayBandProperties(Cutaway cutawaySource)
		{
			if (activeSymbolArray == null || activeSymbolArray.Count == 0) return;
			for(int count=0;count<BandCount;count++)
			{
				if(activeSymbolArray.Count>count)
				{
					((Cutaway)activeSymbolArray[count]).LevelMax=cutawaySource.LevelMax;
					((Cutaway)activeSymbolArray[count]).Level=cutawaySource.Level;
					((Cutaway)activeSymbolArray[count]).LevelMin=cutawaySource.LevelMin;
					((Cutaway)activeSymbolArray[count]).FillColor=cutawaySource.FillColor;
					((Cutaway)activeSymbolArray[count]).EmptyColor=cutawaySource.EmptyColor;
					((Cutaway)activeSymbolArray[count]).WaterSurface=cutawaySource.WaterSurface;
					((Cutaway)activeSymbolArray[count]).MultiColorFill=cutawaySource.MultiColorFill;
					((Cutaway)activeSymbolArray[count]).BorderType=cutawaySource.BorderType;
					((Cutaway)activeSymbolArray[count]).BlinkMode=cutawaySource.BlinkMode;
					((Cutaway)activeSymbolArray[count]).BlinkSpeed=cutawaySource.BlinkSpeed;
					((Cutaway)activeSymbolArray[count]).BlinkColor=cutawaySource.BlinkColor;
				}
			}
		}
		
		/// <summary>
		/// Gives every existing preview symbol the edited symbol's identity, transform, colours,
		/// blink settings and sizes. The source's active fill and blink values become each
		/// preview's base values, and each preview receives a GetClone result of the framework
		/// elements rather than the source's own objects.
		/// </summary>
		public void ExchangeStandardBandProperties(SymbolFactoryNetEngine.ActiveSymbol activeSource )
		{
			if (activeSymbolArray == null || activeSymbolArray.Count == 0) return;
			for(int count=0;count<BandCount;count++)
			{
				if(activeSymbolArray.Count>count)
				{
					((ActiveSymbol)activeSymbolArray[count]).CategoryName = activeSource.CategoryName;
					((ActiveSymbol)activeSymbolArray[count]).SymbolHandle = activeSource.SymbolHandle;
					((ActiveSymbol)activeSymbolArray[count]).SymbolType = activeSource.SymbolType;
					((ActiveSymbol)activeSymbolArray[count]).Flip = activeSource.Flip;
					((ActiveSymbol)activeSymbolArray[count]).Rotation = activeSource.Rotation;
					((ActiveSymbol)activeSymbolArray[count]).Stretch = activeSource.Stretch;
					((ActiveSymbol)activeSymbolArray[count]).FillColorMode = activeSource.ActiveFillColorMode;
					((ActiveSymbol)activeSymbolArray[count]).FillColor = activeSource.ActiveFillColor;
					((ActiveSymbol)activeSymbolArray[count]).BlinkMode = activeSource.ActiveBlinkMode;
					((ActiveSymbol)activeSymbolArray[count]).BackColor = activeSource.BackColor;
					((ActiveSymbol)activeSymbolArray[count]).BackStyle = activeSource.BackStyle;
					((ActiveSymbol)activeSymbolArray[count]).BlinkSpeed = activeSource.BlinkSpeed;
					((ActiveSymbol)activeSymbolArray[count]).BlinkColor = activeSource.BlinkColor;
					((ActiveSymbol)activeSymbolArray[count]).OriginalFrameworkElement = activeSource.OriginalFrameworkElement.GetClone();
					((ActiveSymbol)activeSymbolArray[count]).CacheFrameworkElement = activeSource.CacheFrameworkElement.GetClone();
					((ActiveSymbol)activeSymbolArray[count]).DisableAnimation = activeSource.DisableAnimation;
					((ActiveSymbol)activeSymbolArray[count]).SymbolSize = activeSource.SymbolSize;
					((ActiveSymbol)activeSymbolArray[count]).originalSize = activeSource.originalSize;
				}
			}
		}
		#endregion

		/// <summary>
		/// Rebuilds every band of the edited symbol from its row: the existing discrete value, the
		/// parsed breakpoint and its integer truncation (every band except the last), the button
		/// colour, the combo style and the caption label. A blank box counts as 0, and '-' or
		/// unparsable text leaves the breakpoint as a fresh band has it.
		/// </summary>
		public void ExchangeBandValue()
		{
			if(ControlType==ControlTypes.ActiveSymbol)
			{
				for(int count=0;count<BandCount;count++)
				{
					Band band=new Band();
					band.DiscreteValue=activeSymbol.GetDiscreteValue(count);
					if(count<BandCount-1)
					{
						string text=((TextBox)BandValueTextList[count]).Text;
						if(text=="")text="0";
						try
						{
							double val=0;
							if(text!="-")
							{
								bool success=NetString.GetDoubleValue(text,ref val);
								if(success) band.BandBreakPoint=val;
							}
						
						}
						catch(Exception)
						{
							((TextBox)BandValueTextList[count]).Focus();
							((TextBox)BandValueTextList[count]).Text="";
							MessageBox.Show("Enter Valid band breakpoint");
							// Returning here leaves the bands before this index already rewritten
							// and the later ones unchanged.
							return;
						}
						// The cast truncates toward zero: 12.7 becomes 12 and -2.5 becomes -2.
						band.BandIntBreakPoint=(int)band.BandBreakPoint;
					}
					band.BandColor=((NetColorButton)NetColorButtonList[count]).ButtonColor;
					band.BandStyle=(BandStyleOptions)((ComboBox)(StyleComboList[count])).SelectedIndex;
					band.BandCaption=((Label)LabelCaptionList[count]).Text;
					activeSymbol.SetBand(count,band);
				}
			}
			else
			{
				if(ControlType==ControlTypes.Cutaway)
				{
					for(int count=0;count<BandCount;count++)
					{
						SymbolFactoryNetEngine.CutawayBands band=new SymbolFactoryNetEngine.CutawayBands();
						band.DiscreteValue=cutaway.GetDiscreteValue(count);
						if(count<BandCount-1)
						{
							string text=((TextBox)BandValueTextList[count]).Text;
							if(text=="")text="0";
							// There is no try block here: a failed parse leaves the breakpoint at
							// the fresh band's value and moves on to the next band.
							double val=0;
							bool success=NetString.GetDoubleValue(text,ref val);
							if(success) band.BandBreakPoint=val;
							band.BandIntBreakPoint=(int)band.BandBreakPoint;
						}
						band.BandColor=((NetColorButton)NetColorButtonList[count]).ButtonColor;
						band.BandStyle=(CutawayBandStyleOptions)(short)((ComboBox)(StyleComboList[count])).SelectedIndex;
						band.BandCaption=((Label)LabelCaptionList[count]).Text;
						cutaway.SetBand(count,band);
					}
				}
			}
		}
		#endregion
	}
}
