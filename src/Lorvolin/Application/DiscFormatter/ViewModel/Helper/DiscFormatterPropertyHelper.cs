/*
 * Gives named access to one view model's properties and commands by looking each up with a fixed
 * string key in the wrapped IViewModel's Properties or Commands collection on every get. Nothing
 * is cached, so each access sees the collections as they are at that moment. The keys must match
 * names the view model registered; for BaseViewModel these are the attribute Name or the CLR
 * property name for properties, and the ViewModelCommandAttribute Name for commands.
 */
using Framework;
using Framework.ViewModel;

namespace Lorvolin.Application.DiscFormatter.ViewModel.Helper {
    /// <summary>
    /// Holds no state but the view model, which is not checked for null, so a null one fails with a
    /// NullReferenceException on the first property access.
    /// </summary>
    public class MainViewModelPropertyHelper {
        private readonly IViewModel _viewModel;

        public MainViewModelPropertyHelper(IViewModel viewModel) {
            this._viewModel = viewModel;
        }

        public Property AppStatus {
            get { return _viewModel.Properties["AppStatus"]; }
        }

        #region Drive Property
        public Property DriveNames {
            get { return _viewModel.Properties["DriveNames"]; }
        }

        public Property SelectedDriveNumber {
            get { return _viewModel.Properties["SelectedDriveNumber"]; }
        }
        #endregion

        #region Disc Property
        public Property DiscInfo {
            get { return _viewModel.Properties["DiscInfo"]; }
        }
        public Property DiscInfoText {
            get { return _viewModel.Properties["DiscInfoText"]; }
        }
        #endregion

        #region Option Property
        public Property FormatTypes {
            get { return _viewModel.Properties["FormatTypes"]; }
        }

        public Property SelectedFormatType {
            get { return _viewModel.Properties["SelectedFormatType"]; }
        }

        public Property SelectedFormatOption {
            get { return _viewModel.Properties["SelectedFormatOption"]; }
        }
        #endregion

        public Property ElapseTime {
            get { return _viewModel.Properties["ElapseTime"]; }
        }

        public Property FormatProgress {
            get { return _viewModel.Properties["FormatProgress"]; }
        }

        #region UOP Property
        public Property UOPPermission {
            get { return _viewModel.Properties["UOPPermission"]; }
        }
        #endregion
    }

    /// <summary>
    /// Command keys all carry a Command suffix that the property names here leave off, so Exit
    /// looks up ExitCommand and SelectDrive looks up SelectDriveCommand.
    /// </summary>
    public class MainViewModelCommandHelper {
        private readonly IViewModel _viewModel;

        public MainViewModelCommandHelper(IViewModel viewModel) {
            this._viewModel = viewModel;
        }

        public ICommand Exit {
            get { return _viewModel.Commands["ExitCommand"]; }
        }

        public ICommand StartFormat {
            get { return _viewModel.Commands["StartFormatCommand"]; }
        }

        public ICommand Update {
            get { return _viewModel.Commands["UpdateCommand"]; }
        }

        #region Drive Command
        public ICommand SelectDrive {
            get { return _viewModel.Commands["SelectDriveCommand"]; }
        }
        #endregion

        #region Option Command
        public ICommand SelectFormatType {
            get { return _viewModel.Commands["SelectFormatTypeCommand"]; }
        }

        public ICommand SelectQuickFormatOption {
            get { return _viewModel.Commands["SelectQuickFormatOptionCommand"]; }
        }

        public ICommand SelectFullFormatOption {
            get { return _viewModel.Commands["SelectFullFormatOptionCommand"]; }
        }
        #endregion
    }
}
