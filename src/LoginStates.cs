/// <summary>
/// Login screen states: Loading, Login, NewAccount, RecoverPassword and NagGuest.
/// </summary>
public enum LoginStates { Loading, Login, NewAccount, RecoverPassword, NagGuest }
