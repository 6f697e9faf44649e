/*
 * Declares a view-model contract that combines the framework's page, wizard, change-notification
 * and disposal contracts, and adds a read-only socket list and one settable flag.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Ralsatra.ApplicationFramework.Internationalization;
using Ralsatra.ApplicationFramework.Presentation.Dialogs.Wizard;
using Ralsatra.ApplicationFramework.Presentation.MVVM;
using DraviTec.CoreApp.Controls.TransferObject.WorkTable;
using System.Collections.Generic;

namespace DraviTec.QCHTCorePlugins.InstrumentCalibration.Dialogs
{
	public interface ITipRacksForQIACubeViewModel : IFlexiblePageViewModel, IWizardPageViewModel, IViewModel, INotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// Only a getter is declared, so consumers can read the list but cannot assign a new one.
		/// </summary>
		List<SocketTO> SortedSockets { get; }

		/// <summary>
		/// This is the only member here that a consumer can write.
		/// </summary>
		bool IsFirstSocketSelected { get; set; }
	}
}
