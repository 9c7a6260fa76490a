/*
 * Provides a feeding screen that steps through a ration: it loads the ration's ingredients into
 * the mixer one at a time against the scale, then unloads into the ration's pens one at a time.
 * Scale readings arrive through WeighChanged, and UpdateWeight routes them by m_eStatus to the
 * load or unload progress code. Each reading also starts or stops myTimer from a scale status bit,
 * and a tick enables Next or, for Auto ingredients within tolerance, advances by itself. m_nIndex
 * is the shared cursor into ingredients or pens. m_loadInfo and m_unloadInfo collect the records
 * written out when a pass ends, and every scale command is wrapped in a suspend of
 * WeighAccessTimer and a resume of 250 in a finally block.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using Zalnolia.quaraRen.Process;
using Zalnolia.quaraRen.Data;
using AlvaRia.TMR.Data;
using AlvaRia.TMR.Manager;
using AlvaRia.TMR.Util;
namespace AlvaRia.TMR.UI
{
	public class RationCtrl : System.Windows.Forms.UserControl,IScaleHandler,TMRView
	{
		/// <summary>
		/// Position in the selected ration's Ingredients during loading or in its Pens during
		/// unloading; reset to 0 when a pass starts and when it ends.
		/// </summary>
		private int m_nIndex = 0;
	
		public RationCtrl ()
		{
			// InitializeComponent must run first, because SetImages and Init both touch the
			// controls it creates.
			InitializeComponent ();
			SetImages ();
			Init ();
		}

		
		public void Init ()
		{	
			lblIngredient.Text = "";			
			// Selects the first ration when any exist; otherwise m_SelRation keeps its value,
			// which is null right after construction, and the text fields keep their designer
			// placeholders.
			if(AppManager.RationManager.Rations.Count != 0)
			{
				m_SelRation =  AppManager.RationManager.Rations [0];
			}			
			RationConfig ration = SelectedRation;
			if(ration != null)
			{
				txtRation.Text =  ration.Name;
				txtCows.Text = CountCows.ToString();
				float fAmountFed = AppManager.RationManager.CalRationAmountFed(ration);
				DisplayWeigh (fAmountFed);
			}		
		}
		
		public float AmountFed
		{
			// Caches the computed amount in lblWeigh.Tag on the first read and returns the cached
			// value afterwards, since nothing in this control clears Tag; with no ration it
			// returns 0 and caches nothing.
			get{
				if(lblWeigh.Tag == null)
				{
					RationConfig ration = SelectedRation;
					if(ration == null)
					{
						return 0f;
					}
					float fAmountFed = AppManager.RationManager.CalRationAmountFed(ration);
					lblWeigh.Tag = fAmountFed;
				}
				return (float)lblWeigh.Tag;
			}
		}
		
		public int CountCows{
			get{
				// Returns 0 when no ration is selected instead of asking the manager.
				RationConfig ration = SelectedRation;	
				if(ration == null)
				{
					return 0;
				}					
				return AppManager.RationManager.CountCows(ration);
			}
		}

		private void SetImages()
		{
			ResourceHelper.LoadImage (btnLoad,"AlvaRia.TMR.Images.btn116x39.gif");
			ResourceHelper.LoadImage (btnUnload,"AlvaRia.TMR.Images.btn116x39.gif");
			ResourceHelper.LoadImage (btnNext,"AlvaRia.TMR.Images.btn116x39.gif");
			ResourceHelper.LoadImage (btnZero,"AlvaRia.TMR.Images.btn76x39.gif");
			ResourceHelper.LoadImage (btnRation,"AlvaRia.TMR.Images.btnR76x39.gif");
			ResourceHelper.LoadImage (btnIngredient,"AlvaRia.TMR.Images.btn76x39.gif");
			ResourceHelper.LoadImage (btnPens,"AlvaRia.TMR.Images.btn76x39.gif");			
		}
		
		public RationConfig SelectedRation
		{
			get{
				return m_SelRation;
			}
		}
		
		/// <summary>
		/// Wired to btnRation's Click, so each press advances to the next ration and wraps around.
		/// With 3 rations and the third selected, the index becomes 3, equals Count, and goes back
		/// to 0; an IndexOf result of -1 also lands on 0.
		/// </summary>
		private void cboRation_SelectedIndexChanged (object sender, System.EventArgs e)
		{
			if(AppManager.RationManager.Rations.Count == 0)
			{
				return;
			}
			if(m_SelRation == null)
			{
				m_SelRation = AppManager.RationManager.Rations[0];
			}else
			{
				int index = AppManager.RationManager.Rations.IndexOf(m_SelRation) + 1;
				if(index == AppManager.RationManager.Rations.Count)
				{
					index = 0;
				}
				m_SelRation = (RationConfig) AppManager.RationManager.Rations[index];					
			}
			
			txtRation.Text = m_SelRation.Name;	
			txtCows.Text = CountCows.ToString();
			DisplayWeigh(AppManager.RationManager.CalRationAmountFed(SelectedRation));			
		}				
		
		private void EnableInput(Boolean bEnabled)
		{
			btnRation.Enabled = bEnabled;
			btnZero.Enabled = bEnabled;			
			btnPens.Enabled = bEnabled;
			btnIngredient.Enabled = bEnabled;					
		}
		
		private void btnUnload_Click (object sender, System.EventArgs e)
		{			
			if(!AppManager.WeighManager.ISACProcess.IsReady)
			{
				MessageBox.Show ("Can't load/unload while disconnected","TMR");
				return;
			}

			if(SelectedRation == null)
			{
				MessageBox.Show ("Please select ration","TMR Navigator");
				return;
			}
			
			// The unload record is cleared, but m_loadInfo is kept, because pen targets in
			// UnloadIngredient are computed from the last load.
			m_unloadInfo.UnloadPens.Clear();		
			myProgressbar1.ProgressValue = 0;
			btnUnload.Enabled = false;
			EnableNextButton(false);			
			ChangeStatus(Status.Unload);
			m_nIndex = 0;
			SetUnloadInfo(SelectedRation);
			myStatusBar.Text = "Unloading...";
			// On failure only btnUnload is re-enabled; btnLoad stays as it was.
			if(UnloadIngredient())
			{

			}else{				
				btnUnload.Enabled = true;
			}					
		}
		
		private void btnLoad_Click (object sender, System.EventArgs e)
		{
			if(!AppManager.WeighManager.ISACProcess.IsReady)
			{
				MessageBox.Show ("Can't load/unload while disconnected","TMR");
				return;
			}
		
			if(SelectedRation == null)
			{
				MessageBox.Show ("Please select ration","TMR Navigator");
				return;
			}
			string message;
			// The ration is validated before anything changes, so a rejected ration leaves buttons
			// and status untouched.
			if(!AppManager.RationManager.VerifyRation(SelectedRation,out message))
			{
				MessageBox.Show(message,"TMR Navigator");
				return;
			}
			m_loadInfo.LoadIngredients.Clear();			
			myProgressbar1.ProgressValue = 0;
			btnLoad.Enabled = false;
			btnUnload.Enabled = false;						
			ChangeStatus(Status.Load);
			m_nIndex = 0;
			// The ration, zero, pens and dry matter buttons stay disabled through loading and
			// unloading until the unload pass completes.
			EnableInput(false);
			SetLoadInfo(SelectedRation);			
			if(LoadIngredient())
			{
				myStatusBar.Text = "Loading...";
			}else{
				btnLoad.Enabled = true;
			}
		}
		
		private void btnNext_Click (object sender, System.EventArgs e)
		{
			if(!AppManager.WeighManager.ISACProcess.IsReady)
			{
				MessageBox.Show ("Can't load/unload while disconnected","TMR");
				return;
			}
		
			// Next is disabled at once so one pass-through of this handler, either a click or an
			// automatic tick, moves only one step until stability is detected again.
			EnableNextButton (false);
			m_nIndex ++;		
			
			if(m_eStatus == Status.Load)
			{
				// Loading has ended once the cursor passes the last ingredient; the load record
				// then gets its end time and is written together with the ration's pens.
				if(m_nIndex >= SelectedRation.Ingredients.Count)
				{
					m_loadInfo.EndTime = System.DateTime.Now;				
					ChangeStatus(Status.None);				
					btnUnload.Enabled = true;
					btnUnload.BringToFront();
					m_nIndex = 0;
					m_loadInfo.Write(AppManager.RationManager.GetPens(SelectedRation.Id));
					lblIngredient.Text = "";
					myStatusBar.Text = "Load Completed";					
					return;
				}else if(m_nIndex == SelectedRation.Ingredients.Count -1)
				{
					//Move Unload button to top to avoid turning back.
					btnUnload.BringToFront();
				}
								
				if(LoadIngredient())
				{
				}else{										
					btnUnload.Enabled = true;		
					EnableNextButton(false);					
				}
			}else if(m_eStatus == Status.Unload)
			{
				// After the last pen the preset tare is cleared with a target of 0; a failure
				// there is ignored so completion still writes the unload record.
				if(m_nIndex >= SelectedRation.Pens.Count)
				{
					m_unloadInfo.EndTime = System.DateTime.Now;				
					ChangeStatus(Status.None);				
					btnLoad.Enabled = true;
					btnUnload.Enabled = true;
					m_nIndex = 0;	
					EnableInput(true);
					try
					{
						AppManager.WeighManager.WeighAccessTimer.Suspend ();
						AppManager.WeighManager.ISACProcess.Tare(1,1,0);
					}catch
					{}
					finally
					{
						AppManager.WeighManager.WeighAccessTimer.Resume (250);						
					}														
					m_unloadInfo.Write();
					btnLoad.BringToFront();
					lblIngredient.Text = "";
					myStatusBar.Text = "Unload Completed";					
					myProgressbar1.ProgressValue = 0;
					return;
				}
				if(UnloadIngredient())
				{
					
				}else{					
					btnLoad.Enabled = true;		
					EnableNextButton(false);					
				}
			}
		}
		
		/// <summary>
		/// Prepares the pen at m_nIndex: it appends a PenInfo first, since CurUnloadPen always
		/// reads the last entry, then shows the pen target and presets the tare to that positive
		/// target. It returns false when there is no ration, no pens or the tare fails.
		/// </summary>
		private bool UnloadIngredient ()
		{
			RationConfig ration = SelectedRation;
			if(ration == null)
			{
				return false;
			}
			if(ration.Pens.Count == 0)
			{
				// An empty pen list also drops the screen back to gross weighing through
				// Status.None.
				ChangeStatus(Status.None);
				MessageBox.Show ("There is no pens!","TMR Navigator");
				return false;
			}
			PenConfig pen = (PenConfig) ration.Pens[m_nIndex];
			UnloadInfo.PenInfo penInfo = new  UnloadInfo.PenInfo();
			m_unloadInfo.AddPen(penInfo);
			penInfo.Name = pen.Name;  			
			penInfo.TargetAmount = AppManager.RationManager.CalPenAmount(ration,pen,m_loadInfo);
			penInfo.UnloadAmount = 0f;
			penInfo.Time = System.DateTime.Now;
			penInfo.TargetCows = pen.NumberOfAnimals;
			penInfo.ActualCows = pen.ActualCows;
			float fPenAmountFed = AppManager.RationManager.CalPenAmount(ration,pen,m_loadInfo);
			DisplayWeigh (fPenAmountFed);
			lblIngredient.Text = pen.Name;
			try
			{
				AppManager.WeighManager.WeighAccessTimer.Suspend ();
				AppManager.WeighManager.ISACProcess.Tare(1,1,penInfo.TargetAmount);
			}catch(Exception er)
			{
				MessageBox.Show (er.Message,"TMR Navigator");
				return false;
			}
			finally
			{
				AppManager.WeighManager.WeighAccessTimer.Resume (250);
			}			
			return true;
		}
		
		private void DisplayWeigh(float weight)
		{
			// Formats with the selected scale's decimal position and number length, so the text
			// matches the scale display.
			lblWeigh.Text = Zalnolia.quaraRen.Util.CustomFormat.Format(weight, AppManager.WeighManager.SelectedScale.PrimaryDecimalPos, AppManager.WeighManager.SelectedScale.NumberLenght, "");
		}
		/// <summary>
		/// Prepares the ingredient at m_nIndex the same way as UnloadIngredient, but presets the
		/// tare to the negated target. That matches UpdateLoadProgress, where a net reading of
		/// -target counts as nothing loaded and a reading of 0 as the full target.
		/// </summary>
		private bool LoadIngredient()
		{
			RationConfig ration = SelectedRation;
			if(ration == null)
			{
				MessageBox.Show ("Please select a ration","TMR Navigator");
				EnableInput(true);
				return false;
			}
			
			if(ration.Ingredients.Count == 0){
				MessageBox.Show ("There is no ingredient for loading!","TMR Navigator");
				EnableInput(true);
				return false;
			}
			
			if(m_nIndex >= ration.Ingredients.Count)
			{
				MessageBox.Show ("There is no more ingredient for loading!","TMR Navigator");
				return false;
			}
			
			IngredientConfig  ingredient = ration.Ingredients[m_nIndex];
			LoadInfo.IngredientInfo ingredientInfo = new LoadInfo.IngredientInfo();
			m_loadInfo.AddIngredient (ingredientInfo);
			ingredientInfo.Name = ingredient.Name;
			ingredientInfo.TargetAmount =  AppManager.RationManager.CalIngredientAmount(ration,ingredient);
			ingredientInfo.TargetDryMatter = ingredient.DryMatter;
			ingredientInfo.ActualDryMatter = ingredient.ActualDryMatter;
			
			ingredientInfo.LoadAmount = 0f;
			// Unknown or missing transition names fall back to Manual, so such ingredients always
			// wait for Next.
			ingredientInfo.TypeTransition = (AlvaRia.TMR.Data.TypeTransition)ParseTypeTransition(ingredient.TypeTransition);	
			ingredientInfo.IngredientTime = System.DateTime.Now;
			DisplayWeigh (ingredientInfo.TargetAmount);
			lblIngredient.Text = ingredient.Name;
			myProgressbar1.ProgressValue  = 0;
			try
			{
				AppManager.WeighManager.WeighAccessTimer.Suspend ();
				AppManager.WeighManager.ISACProcess.Tare(1,1,- ingredientInfo.TargetAmount);
			}catch(Exception er)
			{
				MessageBox.Show (er.Message,"TMR Navigator");
				return false;
			}
			finally
			{
				AppManager.WeighManager.WeighAccessTimer.Resume (250);
			}				
			return true;
		}
		
		/// <summary>
		/// IsDefined compares names case-sensitively, so the ignoreCase flag on Parse never matters
		/// here. A null string makes IsDefined throw, and the catch turns that into Manual as well.
		/// </summary>
		private System.Enum ParseTypeTransition(string transition)
		{
			try
			{
				if(!Enum.IsDefined(typeof(AlvaRia.TMR.Data.TypeTransition), transition))
				{
					return AlvaRia.TMR.Data.TypeTransition.Manual;
				}
				return (Enum)Enum.Parse(typeof(AlvaRia.TMR.Data.TypeTransition), transition, true);
			}catch
			{
				return AlvaRia.TMR.Data.TypeTransition.Manual;
			}
		}
		
		private void SetLoadInfo(RationConfig ration)
		{
			m_loadInfo.Ration = ration.Name;
			m_loadInfo.Feeder = AppManager.RationManager.CurrentFeeder;
			m_loadInfo.StartTime = System.DateTime.Now;
		}
		
		private void SetUnloadInfo(RationConfig ration)
		{
			m_unloadInfo.Ration = ration.Name;
			m_unloadInfo.Feeder = AppManager.RationManager.CurrentFeeder;
			m_unloadInfo.StartTime = System.DateTime.Now;
		}
			
		private LoadInfo.IngredientInfo CurLoadIngredient
		{
			get{
				// Assumes at least one entry has been added; with an empty list the index is -1
				// and the lookup fails.
				int index = m_loadInfo.LoadIngredients.Count - 1;
				return  m_loadInfo.LoadIngredients[index];
			}
		}
		
		private UnloadInfo.PenInfo CurUnloadPen
		{
			get {
				int index = m_unloadInfo.UnloadPens.Count - 1;
				return m_unloadInfo.UnloadPens[index];
			}
		}
		
		private void UpdateLoadProgress (RationConfig ration, float fNetWeight)
		{			
			if(ration == null)
			{
				return;
			}
			LoadInfo.IngredientInfo info = CurLoadIngredient;
			// Example: target 500 and net -200 give a loaded amount of 300 and a progress of 60;
			// the value is then clamped to the bar's range before it is applied.
			info.LoadAmount = info.TargetAmount + fNetWeight;
			float fWeigh = fNetWeight; 
			DisplayWeigh(fWeigh);
			float fProgress = info.LoadAmount/info.TargetAmount * 100;
			if(fProgress > myProgressbar1.Maximum)
			{
				fProgress = myProgressbar1.Maximum;
			}else if(fProgress < myProgressbar1.Minimum)
			{
				fProgress = myProgressbar1.Minimum;
			}			
			// The colour follows the whole ration, not the current ingredient: the total loaded so
			// far is compared with the ration's full actual amount.
			float fFullAmount = AppManager.RationManager.CalActualIngredients(ration);
			float fActualAmount = AppManager.RationManager.CalLoadedAmount(m_loadInfo);
			ChangeColor(fFullAmount,fActualAmount );
			myProgressbar1.ProgressValue = (int)fProgress;			
		}
		
		private void ChangeColor(float targetAmount , float actualAmout)
		{
			// Splits the target into thirds. With a target of 900, amounts below 300 show blue,
			// below 600 gold, and anything from 600 up crimson.
			targetAmount = targetAmount/3f;
			if(actualAmout < targetAmount)
			{
				myProgressbar1.ProgressColor = Color.DodgerBlue;
			}else if(actualAmout < targetAmount*2)
			{
				myProgressbar1.ProgressColor = Color.Gold;
			}else{
				myProgressbar1.ProgressColor = Color.Crimson;
			}
		}
		
		private void EnableNextButton(Boolean bEnabled)
		{
			// Next is enabled only when asked, only during loading or unloading, and only while
			// btnLoad is disabled; every other combination disables it.
			if(m_eStatus == Status.Load)
			{
				if(bEnabled && !btnLoad.Enabled)
				{
					btnNext.Enabled  = true;
					return;
				}
				
			}else if(m_eStatus == Status.Unload)
			{
				if(bEnabled && !btnLoad.Enabled)
				{
					btnNext.Enabled  = true;	
					return;
				}				
			}
			btnNext.Enabled = false;	
		}
		
		private void EnableStableTimmer(Boolean bEnable , int interval)
		{
			// Stopping the timer also disables Next, so an unstable reading withdraws a pending
			// Next.
			if(!bEnable)
			{
				EnableNextButton (false);
			}
			// Returns early when the timer is already in the requested state. A running timer is
			// therefore not restarted by later readings, and a new interval applies only when the
			// timer switches on.
			if(bEnable == myTimer.Enabled)
			{
				return;
			}
			myTimer.Enabled = bEnable;
			
			if(interval > 0)
			{
				myTimer.Interval = interval;
			}
		}
		
		private bool IsBetween (float val , float fromVal , float toVal)
		{
			if( val >= fromVal && val <= toVal)
			{
				return true;
			}
			return false;
		}
		
		private void VerifyLoadCompleted(LoadInfo.IngredientInfo info)
		{
			// When the status word has bit value 16 set, the timer is stopped; otherwise it is
			// started. The cast applies before the multiply, so a StableTime of 2.7 becomes 2000
			// ms.
			ushort systemStatus = AppManager.WeighManager.ISACProcess.ReadSystemStatusScale (1);
			if ((systemStatus & 16) == 16)
				EnableStableTimmer (false,0);
			else
				EnableStableTimmer (true, (int)AppManager.RationManager.DairyConfig.StableTime*1000);// in seconds
		}
		
		private void VerifyUnloadCompleted(UnloadInfo.PenInfo pen)
		{
			ushort systemStatus = AppManager.WeighManager.ISACProcess.ReadSystemStatusScale (1);
			if ((systemStatus & 16) == 16)
				EnableStableTimmer (false,0);
			else
				EnableStableTimmer (true, (int)AppManager.RationManager.DairyConfig.StableTime*1000);// in seconds
		}
		
		/// <summary>
		/// Mirrors UpdateLoadProgress for pens. Example: target 400 and net 100 give an unloaded
		/// amount of 300 and a progress of 75. The colour compares the total unloaded with the
		/// total of the last load.
		/// </summary>
		private void UpdateUnloadProgress (RationConfig ration , float fNetWeight)
		{
			if(ration == null)
			{
				return;
			}
			UnloadInfo.PenInfo info = CurUnloadPen;					
			info.UnloadAmount = info.TargetAmount - fNetWeight;
			DisplayWeigh(fNetWeight);
			float fProgress = info.UnloadAmount/info.TargetAmount * 100;
			if(fProgress > myProgressbar1.Maximum)
			{
				fProgress = myProgressbar1.Maximum;
			}else if(fProgress < myProgressbar1.Minimum)
			{
				fProgress = myProgressbar1.Minimum;
			}
			float fActualAmount = AppManager.RationManager.CalUnLoadedAmount(m_unloadInfo);
			float fTargetAmount = AppManager.RationManager.CalLoadedAmount(m_loadInfo);
			ChangeColor(fTargetAmount,fActualAmount);
			myProgressbar1.ProgressValue = (int)fProgress;				
		}

		private void ChangeStatus(Status status)
		{
			// Idle status switches the scale to gross weighing, while loading and unloading need
			// net weighing for the progress formulas.
			m_eStatus = status;			
			if(status == Status.None)
			{
				AppManager.WeighManager.SelectedScale.ScaleMode = ScaleMode.WEIGH_GROSS;
			}else
			{
				AppManager.WeighManager.SelectedScale.ScaleMode = ScaleMode.WEIGH_NET;
			}
		}
		
		private void UpdateWeight (float fNetWegiht)
		{
			if(m_eStatus == Status.Load)
			{
				UpdateLoadProgress (SelectedRation,fNetWegiht);
				VerifyLoadCompleted (CurLoadIngredient);
			}else if(m_eStatus == Status.Unload)
			{
				UpdateUnloadProgress (SelectedRation,fNetWegiht );
				VerifyUnloadCompleted (CurUnloadPen );
			}else
			{
				// With no pass running, the raw reading is only displayed.
				DisplayWeigh (fNetWegiht);
			}
		}
		
		private void myTimer_Tick (object sender, System.EventArgs e)
		{
			// The timer acts as a one-shot: it is stopped before anything else so each stable
			// period yields one tick.
			EnableStableTimmer (false,0);						
			if(m_eStatus == Status.Load)
			{
				LoadInfo.IngredientInfo info = CurLoadIngredient;
				if(info.TypeTransition == TypeTransition.Auto)
				{
					// DeviationPercentage multiplies the target directly. A target of 500 with
					// 0.02 gives 10, so 490 to 510 advances automatically and anything else just
					// enables Next.
					float fDeviation = info.TargetAmount*AppManager.RationManager.DairyConfig.DeviationPercentage;			
					if(IsBetween(info.LoadAmount ,info.TargetAmount-fDeviation ,info.TargetAmount + fDeviation))
					{
						btnNext_Click (sender,e);
						return;
					}
				}
			}
			EnableNextButton (true);
		}
		
		private void btnPens_Click (object sender, System.EventArgs e)
		{			
			if(SelectedRation == null)
			{
				MessageBox.Show ("Please select ration","TMR Navigator");
				return;
			}						
			PenCtrl ctrl = new PenCtrl(SelectedRation.Pens);
			DisplayForm form = new DisplayForm(ctrl,"Set Actual Cows");
			form.ShowDialog ();
			// The dialog may change actual cow counts, so the count and the amount fed are
			// recomputed after it closes.
			txtCows.Text = AppManager.RationManager.CountCows(SelectedRation).ToString();
			DisplayWeigh(AppManager.RationManager.CalRationAmountFed(SelectedRation));			
		}
		
		private void btnIngredient_Click (object sender, System.EventArgs e)
		{
			if(SelectedRation == null)
			{
				MessageBox.Show ("Please select ration","TMR Navigator");
				return;
			}
			DryMatterCtrl ctrl = new DryMatterCtrl(SelectedRation.Ingredients);
			DisplayForm form = new DisplayForm(ctrl,"Set Dry Matter");
			form.ShowDialog ();
		}					
		#region TMRView Members

		public void InitView ()
		{
			try
			{
				AppManager.WeighManager.WeighAccessTimer.Suspend ();
				// Any failure to set the tare mode is ignored, so the view still opens.
				AppManager.WeighManager.ISACProcess.WriteTareMode (1,1);
			}catch
			{}
			finally
			{
				AppManager.WeighManager.WeighAccessTimer.Resume (250);
			}				
		}

		public void DisposeView ()
		{
			// Stops the stability timer so no tick can step the workflow after the view is gone.
			myTimer.Enabled = false;			
		}

		public void ActiveView ()
		{
		}

		public void DeactiveView ()
		{
		}

		#endregion

		#region IScaleHandler Members

		public void InitializeScale (Zalnolia.quaraRen.Data.ScaleConfig config)
		{}

		public void WeighChanged (byte scale, float weigh)
		{
			// Readings from any scale other than the selected one are ignored.
			if(scale != AppManager.WeighManager.SelectedScale.ScaleNum)
			{
				return;
			}
            UpdateWeight(weigh);

		}

		public void ErrorInfo (string message)
		{
			myStatusBar.Text = message;
		}

		#endregion

		#region Designer generated code
		
		private void btnZero_Click (object sender, System.EventArgs e)
		{
			try
			{
				Zalnolia.quaraRen.Data.ScaleConfig scale = AppManager.WeighManager.SelectedScale;
				// Zeroing is skipped when no scale is selected or the process is not ready, and
				// the display shows 0 at once without waiting for a reading.
				if (scale != null && AppManager.WeighManager.ISACProcess.IsReady)
				{
                    AppManager.WeighManager.WeighAccessTimer.Suspend ();
                    AppManager.WeighManager.ISACProcess.Zero(scale);
                    DisplayWeigh(0);
				}
			}catch (Exception er)
			{
				MessageBox.Show (er.Message,"TMR Navigator");
			}
			finally
			{
				AppManager.WeighManager.WeighAccessTimer.Resume (250);
			}
		}
		/// <summary>
		/// btnLoad and btnUnload share one location, so BringToFront in the handlers decides which
		/// of the two is visible.
		/// </summary>
		private void InitializeComponent()
		{
		    this.lblRation = new System.Windows.Forms.Label();
		    this.myProgressBar = new System.Windows.Forms.ProgressBar();
		    this.myTimer = new System.Windows.Forms.Timer();
		    this.txtCows = new System.Windows.Forms.TextBox();
		    this.lblCows = new System.Windows.Forms.Label();
		    this.pnlWeight = new System.Windows.Forms.Panel();
            this.myProgressbar1 = new Zalnolia.Controls.MyProgressbar();
		    this.lblWeigh = new System.Windows.Forms.Label();
		    this.lblIngredient = new System.Windows.Forms.Label();
		    this.txtRation = new System.Windows.Forms.TextBox();
		    this.btnLoad = new Zalnolia.Controls.ImageButtom();
		    this.btnNext = new Zalnolia.Controls.ImageButtom();
		    this.btnRation = new Zalnolia.Controls.ImageButtom();
		    this.myStatusBar = new Zalnolia.Controls.CustomStatusBarCtrl();
		    this.btnZero = new Zalnolia.Controls.ImageButtom();
		    this.btnIngredient = new Zalnolia.Controls.ImageButtom();
		    this.btnPens = new Zalnolia.Controls.ImageButtom();
		    this.btnUnload = new Zalnolia.Controls.ImageButtom();
		    this.pnlWeight.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // lblRation
		    // 
		    this.lblRation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
		    this.lblRation.Location = new System.Drawing.Point(200, 7);
		    this.lblRation.Name = "lblRation";
		    this.lblRation.Size = new System.Drawing.Size(37, 17);
		    this.lblRation.Text = "Ration";
		    // 
		    // myProgressBar
		    // 
		    this.myProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
		    this.myProgressBar.Location = new System.Drawing.Point(2, 74);
		    this.myProgressBar.Name = "myProgressBar";
		    this.myProgressBar.Size = new System.Drawing.Size(233, 24);
		    // 
		    // myTimer
		    // 
		    this.myTimer.Interval = 250;
		    this.myTimer.Tick += new System.EventHandler(this.myTimer_Tick);
		    // 
		    // txtCows
		    // 
		    this.txtCows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
		    this.txtCows.Location = new System.Drawing.Point(82, 27);
		    this.txtCows.MaxLength = 5;
		    this.txtCows.Multiline = true;
		    this.txtCows.Name = "txtCows";
		    this.txtCows.ReadOnly = true;
		    this.txtCows.Size = new System.Drawing.Size(115, 20);
		    this.txtCows.TabIndex = 3;
		    this.txtCows.Text = "12345";
		    this.txtCows.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		    // 
		    // lblCows
		    // 
		    this.lblCows.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
		    this.lblCows.Location = new System.Drawing.Point(200, 28);
		    this.lblCows.Name = "lblCows";
		    this.lblCows.Size = new System.Drawing.Size(32, 17);
		    this.lblCows.Text = "Cows";
		    // 
		    // pnlWeight
		    // 
		    this.pnlWeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
		    this.pnlWeight.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlWeight.Controls.Add(this.myProgressbar1);            
		    this.pnlWeight.Controls.Add(this.lblWeigh);
		    this.pnlWeight.Controls.Add(this.myProgressBar);
		    this.pnlWeight.Controls.Add(this.lblIngredient);

		    this.pnlWeight.Location = new System.Drawing.Point(2, 95);
		    this.pnlWeight.Name = "pnlWeight";
		    this.pnlWeight.Size = new System.Drawing.Size(235, 101);
		    // 
		    // lblWeigh
		    // 
		    this.lblWeigh.Font = new System.Drawing.Font("Tahoma", 36F, System.Drawing.FontStyle.Bold);
		    this.lblWeigh.ForeColor = System.Drawing.Color.Red;
		    this.lblWeigh.Location = new System.Drawing.Point(-10, 21);
		    this.lblWeigh.Name = "lblWeigh";
		    // one line of the 36 pt font is 58 px high; Mono's WinForms draws no line that doesn't fit
		    this.lblWeigh.Size = new System.Drawing.Size(249, 58);
		    this.lblWeigh.Text = "1234567890123456";
		    this.lblWeigh.TextAlign = System.Drawing.ContentAlignment.TopRight;
		    // 
		    // lblIngredient
		    // 
		    this.lblIngredient.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold);
		    this.lblIngredient.Location = new System.Drawing.Point(3, 1);
		    this.lblIngredient.Name = "lblIngredient";
		    this.lblIngredient.Size = new System.Drawing.Size(229, 22);
		    this.lblIngredient.Text = "Ingredient";
		    // 
		    // txtRation
		    // 
		    this.txtRation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
		    this.txtRation.Location = new System.Drawing.Point(82, 3);
		    this.txtRation.MaxLength = 15;
		    this.txtRation.Name = "txtRation";
		    this.txtRation.ReadOnly = true;
		    this.txtRation.Size = new System.Drawing.Size(115, 21);
		    this.txtRation.TabIndex = 30;
		    this.txtRation.Text = "123456789";
    		// 
    		// btnLoad
    		// 
    		this.btnLoad.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
    		this.btnLoad.BackColor = System.Drawing.Color.Silver;
    		this.btnLoad.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
    		this.btnLoad.HoverColor = System.Drawing.Color.DarkOrange;
    		this.btnLoad.Image = null;
    		this.btnLoad.Location = new System.Drawing.Point(4, 194);
    		this.btnLoad.Name = "btnLoad";
    		this.btnLoad.Size = new System.Drawing.Size(116, 44);
    		this.btnLoad.TabIndex = 9;
    		this.btnLoad.Text = "Load";
    		this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
    		// 
    		// btnNext
    		// 
    		this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
    		this.btnNext.BackColor = System.Drawing.Color.Silver;
    		this.btnNext.Enabled = false;
    		this.btnNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
    		this.btnNext.HoverColor = System.Drawing.Color.DarkOrange;
    		this.btnNext.Image = null;
    		this.btnNext.Location = new System.Drawing.Point(122, 194);
    		this.btnNext.Name = "btnNext";
    		this.btnNext.Size = new System.Drawing.Size(116, 44);
    		this.btnNext.TabIndex = 9;
    		this.btnNext.Text = "Next";
    		this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
    		// 
    		// btnRation
    		// 
    		this.btnRation.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
    		this.btnRation.BackColor = System.Drawing.Color.Silver;
    		this.btnRation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
    		this.btnRation.HoverColor = System.Drawing.Color.DarkOrange;
    		this.btnRation.Image = null;
    		this.btnRation.Location = new System.Drawing.Point(2, 3);
    		this.btnRation.Name = "btnRation";
    		this.btnRation.Size = new System.Drawing.Size(76, 44);
    		this.btnRation.TabIndex = 9;
    		this.btnRation.Click += new System.EventHandler(this.cboRation_SelectedIndexChanged);
    		// 
    		// myStatusBar
    		// 
    		this.myStatusBar.BackColor = System.Drawing.SystemColors.Control;
    		this.myStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
    		this.myStatusBar.Location = new System.Drawing.Point(0, 243);
    		this.myStatusBar.Name = "myStatusBar";
    		this.myStatusBar.Size = new System.Drawing.Size(240, 22);
    		this.myStatusBar.TabIndex = 27;
    		// 
    		// btnZero
    		// 
    		this.btnZero.BackColor = System.Drawing.Color.Silver;
    		this.btnZero.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
    		this.btnZero.HoverColor = System.Drawing.Color.DarkOrange;
    		this.btnZero.Image = null;
    		this.btnZero.Location = new System.Drawing.Point(161, 50);
    		this.btnZero.Name = "btnZero";
    		this.btnZero.Size = new System.Drawing.Size(76, 44);
    		this.btnZero.TabIndex = 9;
    		this.btnZero.Text = "Zero";
    		this.btnZero.Click += new System.EventHandler(this.btnZero_Click);
    		// 
    		// btnIngredient
    		// 
    		this.btnIngredient.BackColor = System.Drawing.Color.Silver;
    		this.btnIngredient.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
    		this.btnIngredient.HoverColor = System.Drawing.Color.DarkOrange;
    		this.btnIngredient.Image = null;
    		this.btnIngredient.Location = new System.Drawing.Point(82, 50);
    		this.btnIngredient.Name = "btnIngredient";
    		this.btnIngredient.Size = new System.Drawing.Size(76, 44);
    		this.btnIngredient.TabIndex = 9;
    		this.btnIngredient.Text = "Dry Matter";
    		this.btnIngredient.Click += new System.EventHandler(this.btnIngredient_Click);
    		// 
    		// btnPens
    		// 
    		this.btnPens.BackColor = System.Drawing.Color.Silver;
    		this.btnPens.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
    		this.btnPens.HoverColor = System.Drawing.Color.DarkOrange;
    		this.btnPens.Image = null;
    		this.btnPens.Location = new System.Drawing.Point(2, 50);
    		this.btnPens.Name = "btnPens";
    		this.btnPens.Size = new System.Drawing.Size(76, 44);
    		this.btnPens.TabIndex = 9;
    		this.btnPens.Text = "Cows";
    		this.btnPens.Click += new System.EventHandler(this.btnPens_Click);
    		// 
    		// btnUnload
    		// 
    		this.btnUnload.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
    		this.btnUnload.BackColor = System.Drawing.Color.Silver;
    		this.btnUnload.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
    		this.btnUnload.HoverColor = System.Drawing.Color.DarkOrange;
    		this.btnUnload.Image = null;
    		this.btnUnload.Location = new System.Drawing.Point(4, 194);
    		this.btnUnload.Name = "btnUnload";
    		this.btnUnload.Size = new System.Drawing.Size(114, 44);
    		this.btnUnload.TabIndex = 9;
    		this.btnUnload.Text = "Unload";
    		this.btnUnload.Click += new System.EventHandler(this.btnUnload_Click);
		    // 
		    // myProgressbar1
		    // 
		    this.myProgressbar1.Location = new System.Drawing.Point(2, 74);
		    this.myProgressbar1.Name = "myProgressbar1";
		    this.myProgressbar1.Size = new System.Drawing.Size(233, 24);
		    this.myProgressbar1.TabIndex = 3;
		    this.myProgressbar1.Text = "myProgressbar1";		    
		    // 
		    // RationCtrl
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		    this.BackColor = System.Drawing.Color.Gainsboro;
		    this.Controls.Add(this.btnLoad);
		    this.Controls.Add(this.btnNext);
		    this.Controls.Add(this.pnlWeight);		    
		    this.Controls.Add(this.btnRation);
		    this.Controls.Add(this.myStatusBar);
		    this.Controls.Add(this.lblCows);
		    this.Controls.Add(this.btnZero);
		    this.Controls.Add(this.btnIngredient);
		    this.Controls.Add(this.btnPens);
		    this.Controls.Add(this.lblRation);
		    this.Controls.Add(this.btnUnload);
		    this.Controls.Add(this.txtRation);
		    this.Controls.Add(this.txtCows);
		    this.Name = "RationCtrl";
		    this.Size = new System.Drawing.Size(240, 265);
		    this.pnlWeight.ResumeLayout(false);
		    this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Releases the designer container when there is one, then lets the base class dispose the
		/// child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	    private System.Windows.Forms.Label lblRation;
	    private System.Windows.Forms.Label lblCows;
	    private System.Windows.Forms.TextBox txtCows;
	    private System.Windows.Forms.ProgressBar myProgressBar;
	    private Zalnolia.Controls.ImageButtom btnLoad;
	    private Zalnolia.Controls.ImageButtom btnUnload;
	    private Zalnolia.Controls.ImageButtom btnNext;
	    private System.Windows.Forms.Timer myTimer;
	    private Zalnolia.Controls.ImageButtom btnPens;
	    private Zalnolia.Controls.ImageButtom btnIngredient;
	
	    private Zalnolia.Controls.CustomStatusBarCtrl myStatusBar;
	    private Zalnolia.Controls.ImageButtom btnZero;
	    private System.Windows.Forms.Panel pnlWeight;
	    private System.Windows.Forms.Label lblIngredient;
	    private Zalnolia.Controls.ImageButtom btnRation;
	    private System.Windows.Forms.TextBox txtRation;
        private System.Windows.Forms.Label lblWeigh;
	        
		private System.ComponentModel.IContainer components;	
		
		/// <summary>
		/// These records are reused for every pass rather than recreated, and the start handlers
		/// clear their lists.
		/// </summary>
		private LoadInfo m_loadInfo = new LoadInfo();
		private UnloadInfo m_unloadInfo = new UnloadInfo();
	
		/// <summary>
		/// Selects which progress routine handles a weight reading and whether the scale works in
		/// net or gross mode.
		/// </summary>
		private Status m_eStatus = Status.None;
		private RationConfig m_SelRation;
	
	    private Zalnolia.Controls.MyProgressbar myProgressbar1;
	}
}
