/// <summary>
/// Kind of phone the app runs on, kept on GameManager.phoneType for the scripts.
/// </summary>
public enum PhoneType
{
    android,
    iphone
}
