global using RegisterCode = Shared.Connect.Controller.Account.Model.RegisterCode;
