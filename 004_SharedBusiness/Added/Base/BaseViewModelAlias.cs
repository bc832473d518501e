global using BaseViewModel = Shared.Core.MVVM.BaseViewModel;
