global using Strings = Shared.Business.Resources.Strings;
global using Colors = Shared.Business.Resources.Colors;
global using Images = Shared.Business.Resources.Images;
global using BaseViewModel = Shared.Core.MVVM.BaseViewModel;
