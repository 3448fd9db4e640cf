using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
namespace App.Login
{
	public sealed class PagerControl : UserControl, IComponentConnector
	{
		public delegate void CountChangedHandler(uint count);
		public delegate void IndexChangedHandler(uint index);
		private PagerControl.IndexChangedHandler indexChanged;
		private PagerControl.CountChangedHandler countChanged;
		private uint current;
		private uint count;
		internal Border previousBorder;
		internal Border firstPageBorder;
		internal TextBlock labelText;
		internal Border leftGapBorder;
		internal Border twoBackBorder;
		internal TextBlock twoBackText;
		internal Border oneBackBorder;
		internal TextBlock oneBackText;
		internal Border currentBorder;
		internal TextBlock currentText;
		internal Border oneForwardBorder;
		internal TextBlock oneForwardText;
		internal Border twoForwardBorder;
		internal TextBlock twoForwardText;
		internal Border rightGapBorder;
		internal Border lastPageBorder;
		internal TextBlock countText;
		internal Border nextBorder;
		private bool _contentLoaded;
		public PagerControl()
		{
			this.InitializeComponent();
			base.DataContext = this;
		}
		public void AddIndexChanged(PagerControl.IndexChangedHandler value)
		{
			PagerControl.IndexChangedHandler handler = this.indexChanged;
			PagerControl.IndexChangedHandler handler2;
			do
			{
				handler2 = handler;
				PagerControl.IndexChangedHandler value2 = (PagerControl.IndexChangedHandler)Delegate.Combine(handler2, value);
				handler = Interlocked.CompareExchange<PagerControl.IndexChangedHandler>(ref this.indexChanged, value2, handler2);
			}
			while (handler != handler2);
		}
		public void RemoveIndexChanged(PagerControl.IndexChangedHandler value)
		{
			PagerControl.IndexChangedHandler handler = this.indexChanged;
			PagerControl.IndexChangedHandler handler2;
			do
			{
				handler2 = handler;
				PagerControl.IndexChangedHandler value2 = (PagerControl.IndexChangedHandler)Delegate.Remove(handler2, value);
				handler = Interlocked.CompareExchange<PagerControl.IndexChangedHandler>(ref this.indexChanged, value2, handler2);
			}
			while (handler != handler2);
		}
		protected void OnIndexChanged(uint value)
		{
			PagerControl.IndexChangedHandler handler = this.indexChanged;
			if (handler != null)
			{
				handler(value);
			}
		}
		public void AddCountChanged(PagerControl.CountChangedHandler value)
		{
			PagerControl.CountChangedHandler countChangedHandler = this.countChanged;
			PagerControl.CountChangedHandler countChangedHandler2;
			do
			{
				countChangedHandler2 = countChangedHandler;
				PagerControl.CountChangedHandler value2 = (PagerControl.CountChangedHandler)Delegate.Combine(countChangedHandler2, value);
				countChangedHandler = Interlocked.CompareExchange<PagerControl.CountChangedHandler>(ref this.countChanged, value2, countChangedHandler2);
			}
			while (countChangedHandler != countChangedHandler2);
		}
		public void RemoveCountChanged(PagerControl.CountChangedHandler value)
		{
			PagerControl.CountChangedHandler countChangedHandler = this.countChanged;
			PagerControl.CountChangedHandler countChangedHandler2;
			do
			{
				countChangedHandler2 = countChangedHandler;
				PagerControl.CountChangedHandler value2 = (PagerControl.CountChangedHandler)Delegate.Remove(countChangedHandler2, value);
				countChangedHandler = Interlocked.CompareExchange<PagerControl.CountChangedHandler>(ref this.countChanged, value2, countChangedHandler2);
			}
			while (countChangedHandler != countChangedHandler2);
		}
		protected void OnCountChanged(uint value)
		{
			PagerControl.CountChangedHandler countChangedHandler = this.countChanged;
			if (countChangedHandler != null)
			{
				countChangedHandler(value);
			}
		}
		public uint GetCurrentIndex()
		{
			if (this.current < 1u)
			{
				this.current = 1u;
			}
			return this.current;
		}
		public void SetIndex(uint cur)
		{
			if (this.Count <= 0u || (cur <= this.Count && cur >= 1u))
			{
				this.current = cur;
				this.changePageNumClick();
				this.OnIndexChanged(this.current);
			}
		}
		public uint Count
		{
			get
			{
				return this.count;
			}
			set
			{
				if (value >= this.GetCurrentIndex() && value >= 1u)
				{
					this.count = value;
					if (this.count == 1u)
					{
						base.Visibility = Visibility.Hidden;
					}
					else
					{
						base.Visibility = Visibility.Visible;
					}
					this.changePageNumClick();
					this.OnCountChanged(this.count);
				}
			}
		}
		private void pageNumMinusBtnClick(object sender, MouseButtonEventArgs e)
		{
			this.SetIndex(this.GetCurrentIndex() - 1u);
		}
		private void pageMinNumBtnClick(object sender, MouseButtonEventArgs e)
		{
			this.SetIndex(1u);
		}
		private void minusTwoPageNumBtnClick(object sender, MouseButtonEventArgs e)
		{
			this.SetIndex(this.GetCurrentIndex() - 2u);
		}
		private void minusOnePageNumBtnClick(object sender, MouseButtonEventArgs e)
		{
			this.SetIndex(this.GetCurrentIndex() - 1u);
		}
		private void curPageNumBtnClick(object sender, MouseButtonEventArgs e)
		{
		}
		private void addOnePageNumBtnClick(object sender, MouseButtonEventArgs e)
		{
			this.SetIndex(this.GetCurrentIndex() + 1u);
		}
		private void addTwoPageNumBtnClick(object sender, MouseButtonEventArgs e)
		{
			this.SetIndex(this.GetCurrentIndex() + 2u);
		}
		private void pageMaxNumBtnClick(object sender, MouseButtonEventArgs e)
		{
			this.SetIndex(this.Count);
		}
		private void pageNumAddBtnClick(object sender, MouseButtonEventArgs e)
		{
			this.SetIndex(this.GetCurrentIndex() + 1u);
		}
		private void changePageNumClick()
		{
			this.labelText.Text = "首页";
			this.twoBackText.Text = (this.GetCurrentIndex() - 2u).ToString();
			this.oneBackText.Text = (this.GetCurrentIndex() - 1u).ToString();
			this.currentText.Text = this.GetCurrentIndex().ToString();
			this.oneForwardText.Text = (this.GetCurrentIndex() + 1u).ToString();
			this.twoForwardText.Text = (this.GetCurrentIndex() + 2u).ToString();
			this.countText.Text = this.Count.ToString();
			if (this.GetCurrentIndex() == 1u)
			{
				this.previousBorder.Visibility = Visibility.Collapsed;
				this.firstPageBorder.Visibility = Visibility.Collapsed;
				this.leftGapBorder.Visibility = Visibility.Collapsed;
				this.twoBackBorder.Visibility = Visibility.Collapsed;
				this.oneBackBorder.Visibility = Visibility.Collapsed;
			}
			else
			{
				if (this.GetCurrentIndex() == 2u)
				{
					this.previousBorder.Visibility = Visibility.Visible;
					this.firstPageBorder.Visibility = Visibility.Collapsed;
					this.leftGapBorder.Visibility = Visibility.Collapsed;
					this.twoBackBorder.Visibility = Visibility.Collapsed;
					this.oneBackBorder.Visibility = Visibility.Visible;
				}
				else
				{
					if (this.GetCurrentIndex() == 3u)
					{
						this.previousBorder.Visibility = Visibility.Visible;
						this.firstPageBorder.Visibility = Visibility.Collapsed;
						this.leftGapBorder.Visibility = Visibility.Collapsed;
						this.twoBackBorder.Visibility = Visibility.Visible;
						this.oneBackBorder.Visibility = Visibility.Visible;
					}
					else
					{
						if (this.GetCurrentIndex() == 4u)
						{
							this.previousBorder.Visibility = Visibility.Visible;
							this.firstPageBorder.Visibility = Visibility.Visible;
							this.leftGapBorder.Visibility = Visibility.Collapsed;
							this.twoBackBorder.Visibility = Visibility.Visible;
							this.oneBackBorder.Visibility = Visibility.Visible;
						}
						else
						{
							this.previousBorder.Visibility = Visibility.Visible;
							this.firstPageBorder.Visibility = Visibility.Visible;
							this.leftGapBorder.Visibility = Visibility.Visible;
							this.twoBackBorder.Visibility = Visibility.Visible;
							this.oneBackBorder.Visibility = Visibility.Visible;
						}
					}
				}
			}
			if (this.GetCurrentIndex() == this.Count)
			{
				this.oneForwardBorder.Visibility = Visibility.Collapsed;
				this.twoForwardBorder.Visibility = Visibility.Collapsed;
				this.rightGapBorder.Visibility = Visibility.Collapsed;
				this.lastPageBorder.Visibility = Visibility.Collapsed;
				this.nextBorder.Visibility = Visibility.Collapsed;
			}
			else
			{
				if (this.GetCurrentIndex() == this.Count - 1u)
				{
					this.oneForwardBorder.Visibility = Visibility.Visible;
					this.twoForwardBorder.Visibility = Visibility.Collapsed;
					this.rightGapBorder.Visibility = Visibility.Collapsed;
					this.lastPageBorder.Visibility = Visibility.Collapsed;
					this.nextBorder.Visibility = Visibility.Visible;
				}
				else
				{
					if (this.GetCurrentIndex() == this.Count - 2u)
					{
						this.oneForwardBorder.Visibility = Visibility.Visible;
						this.twoForwardBorder.Visibility = Visibility.Visible;
						this.rightGapBorder.Visibility = Visibility.Collapsed;
						this.lastPageBorder.Visibility = Visibility.Collapsed;
						this.nextBorder.Visibility = Visibility.Visible;
					}
					else
					{
						if (this.GetCurrentIndex() == this.Count - 3u)
						{
							this.oneForwardBorder.Visibility = Visibility.Visible;
							this.twoForwardBorder.Visibility = Visibility.Visible;
							this.rightGapBorder.Visibility = Visibility.Collapsed;
							this.lastPageBorder.Visibility = Visibility.Visible;
							this.nextBorder.Visibility = Visibility.Visible;
						}
						else
						{
							this.oneForwardBorder.Visibility = Visibility.Visible;
							this.twoForwardBorder.Visibility = Visibility.Visible;
							this.rightGapBorder.Visibility = Visibility.Visible;
							this.lastPageBorder.Visibility = Visibility.Visible;
							this.nextBorder.Visibility = Visibility.Visible;
						}
					}
				}
			}
		}
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (!this._contentLoaded)
			{
				this._contentLoaded = true;
				Uri resourceLocator = new Uri("/DownKyi;component/controls/pages/settings/pages/commonpagecontrol.xaml", UriKind.Relative);
				Application.LoadComponent(this, resourceLocator);
			}
		}
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				this.previousBorder = (Border)target;
				this.previousBorder.MouseLeftButtonUp += this.pageNumMinusBtnClick;
				return;
			case 2:
				this.firstPageBorder = (Border)target;
				this.firstPageBorder.MouseLeftButtonUp += this.pageMinNumBtnClick;
				return;
			case 3:
				this.labelText = (TextBlock)target;
				return;
			case 4:
				this.leftGapBorder = (Border)target;
				return;
			case 5:
				this.twoBackBorder = (Border)target;
				this.twoBackBorder.MouseLeftButtonUp += this.minusTwoPageNumBtnClick;
				return;
			case 6:
				this.twoBackText = (TextBlock)target;
				return;
			case 7:
				this.oneBackBorder = (Border)target;
				this.oneBackBorder.MouseLeftButtonUp += this.minusOnePageNumBtnClick;
				return;
			case 8:
				this.oneBackText = (TextBlock)target;
				return;
			case 9:
				this.currentBorder = (Border)target;
				this.currentBorder.MouseLeftButtonUp += this.curPageNumBtnClick;
				return;
			case 10:
				this.currentText = (TextBlock)target;
				return;
			case 11:
				this.oneForwardBorder = (Border)target;
				this.oneForwardBorder.MouseLeftButtonUp += this.addOnePageNumBtnClick;
				return;
			case 12:
				this.oneForwardText = (TextBlock)target;
				return;
			case 13:
				this.twoForwardBorder = (Border)target;
				this.twoForwardBorder.MouseLeftButtonUp += this.addTwoPageNumBtnClick;
				return;
			case 14:
				this.twoForwardText = (TextBlock)target;
				return;
			case 15:
				this.rightGapBorder = (Border)target;
				return;
			case 16:
				this.lastPageBorder = (Border)target;
				this.lastPageBorder.MouseLeftButtonUp += this.pageMaxNumBtnClick;
				return;
			case 17:
				this.countText = (TextBlock)target;
				return;
			case 18:
				this.nextBorder = (Border)target;
				this.nextBorder.MouseLeftButtonUp += this.pageNumAddBtnClick;
				return;
			default:
				this._contentLoaded = true;
				return;
			}
		}
	}
}
