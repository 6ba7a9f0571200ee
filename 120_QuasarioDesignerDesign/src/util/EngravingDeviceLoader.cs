/*
 * Walks a system tree on a background thread and has every proxy device with engraving properties
 * load them if they are not yet valid. LoadAsync sets Processing to true, runs the walk through
 * Task.Run, and sets Processing back to false on the control's UI thread when the walk ends, so
 * bound UI can show a busy state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Quasario.Client;
using Quasario.Client.Logger;
using Quasario.Designer.Design.Annotations;
using Quasario.Designer.Interfaces;

namespace Quasario.Designer.Design.util
{
	public class EngravingDeviceLoader : INotifyPropertyChanged
	{
		private static readonly IConfiguredLogger _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private readonly SystemItem _root;
		private readonly Control _control;
		private bool _processing;
		public bool Processing
		{
			get { return _processing; }
			set
			{
				// Raises PropertyChanged on every set, even when the value is unchanged.
				_processing = value;
				OnPropertyChanged();
			}
		}

		public EngravingDeviceLoader(SystemItem root, Control control)
		{
			_root = root;
			_control = control;
		}

		public Task LoadAsync()
		{
			Processing = true;
			
			// The continuation runs however the walk ended; ProcessTree logs its own exceptions.
			return Task.Run(() => ProcessTree()).ContinueWith(task =>
			{
				// Off the UI thread, Processing is reset through BeginInvoke so bound controls
				// update on their own thread.
				if (_control.InvokeRequired)
				{
					_control.BeginInvoke(new Action(() =>
					{
						Processing = false;
					}));
				}
				else
				{
					Processing = false;
				}
			});
		}

		private void ProcessTree()
		{
			try
			{
				// Depth-first walk with an explicit stack; children that are not SystemItem are
				// skipped.
				var stack = new Stack<SystemItem>();
				stack.Push(_root);

				while (stack.Count > 0)
				{
					var item = stack.Pop();

					if (item is ProxyDevice device)
					{
						var engravingProperties = ItemManager.GetEngravingDevice(device);
						if (engravingProperties != null && !engravingProperties.ValidProperties)
						{
							engravingProperties.LoadProperties();
						}
					}

					if (item.Children == null)
					{
						continue;
					}

					foreach (var child in item.Children)
					{
						if (child is SystemItem systemItem)
						{
							stack.Push(systemItem);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception ends the whole walk, and devices not yet reached are left
				// unloaded.
				_log.ErrorFormat("Unexpected error loading engraving data: {0}", ex);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
