/*
 * Wraps one CrosspointVM for a dialog that picks its crosspoint type and closes with a positive
 * result on OK. The type choices depend on the wrapped VM's input routable type and are offered as
 * localized strings. SelectedCrosspointType converts between those strings and the enum held by
 * the wrapped VM. Fixed attenuation bounds and step are exposed as static values for binding.
 */
using Common.Helpers;

using WeldeNor;

using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

using CommonMethods = Common.CommonMethods;
using ERoutableType = Common.Enumerations.ERoutableType;
using ViewModelBaseSupport = ViewModelSupport.ViewModelBase;

namespace CommonUI.ViewModels
{
    public class MultiCrosspointVM : ViewModelBaseSupport
    {
        #region Constructor(s)

        public MultiCrosspointVM(CrosspointVM crosspointVM)
        {
            CrosspointVM = crosspointVM;
        }

        #endregion Constructor(s)

        #region Properties & Fields - Non-Public

        private ICommand okCommand;

        #endregion Properties & Fields - Non-Public

        #region Properties & Fields - Public

        public CrosspointVM CrosspointVM { get; }

        /// <summary>
        /// Recomputed on every read from the wrapped VM's InputRoutableType, so a changed input
        /// type yields a different list.
        /// </summary>
        public IEnumerable<string> AvailableCrosspointTypes => GetApplicableCrosspointTypes(CrosspointVM.InputRoutableType);

        /// <summary>
        /// Range −20 to 12 in 0.5 steps gives 65 selectable values: (12 − (−20)) / 0.5 = 64 steps,
        /// plus the starting value.
        /// </summary>
        public static double AttenuationMax => 12;

        public static double AttenuationMin => -20;

        public static double AttenuationIncrement => .5;

        public string SelectedCrosspointType
        {
            // The getter turns the wrapped VM's enum value into its description string. The setter
            // resolves a description back to ECrosspointType and writes it into the wrapped VM.
            get => EnumDescription.GetDescription(CrosspointVM.CrosspointType);
            set => CrosspointVM.CrosspointType = CommonMethods.GetValueFromDescription<Common.Enumerations.ECrosspointType>(value);
        }

        #region Commands

        public ICommand OkCommand
        {
            get
            {
                if (okCommand == null)
                {
                    // Created on first read and reused afterwards.
                    okCommand = new Helpers.RelayCommand(param => ExecuteOkCommand(param));
                }

                return okCommand;
            }
        }

        #endregion Commands

        #endregion Properties & Fields - Public

        #region Methods - Non-Public

        private static void ExecuteOkCommand(object param)
        {
            // The command parameter is expected to be the dialog window; any other value leaves
            // the dialog open. Setting DialogResult to true before Close makes ShowDialog return
            // true.
            var win = param as Window;
            if (win != null)
            {
                win.DialogResult = true;
                win.Close();
            }
        }

        /// <summary>
        /// Lazy iterator. SourceInput gets four options including PreAEC, and the seven listed
        /// types get three. Every other type gets Crosspoint plus None; for example,
        /// SourceFlexInput yields Gated, NonGated, None.
        /// </summary>
        private static IEnumerable<string> GetApplicableCrosspointTypes(ERoutableType routableType)
        {
            switch (routableType)
            {
                case ERoutableType.SourceInput:
                    yield return Properties.Resources.Gated;
                    yield return Properties.Resources.NonGated;
                    yield return Properties.Resources.PreAEC;
                    yield return Properties.Resources.None;
                    break;

                case ERoutableType.Clone:
                case ERoutableType.SourceIpXcvrInput:
                case ERoutableType.SourceFlexInput:
                case ERoutableType.StereoSourceInput2:
                case ERoutableType.MixMinusGatedRoute:
                case ERoutableType.SourceInput2:
                case ERoutableType.MicParamGain:
                    yield return Properties.Resources.Gated;
                    yield return Properties.Resources.NonGated;
                    yield return Properties.Resources.None;
                    break;

                default:
                    yield return Properties.Resources.Crosspoint;
                    yield return Properties.Resources.None;
                    break;
            }
        }

        #endregion Methods - Non-Public
    }
}
