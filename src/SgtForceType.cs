/// <summary>
/// Chooses between Rigidbody's plain AddForce call and the AddForceAtPosition call.
/// </summary>
public enum SgtForceType
{
    AddForce,
    AddForceAtPosition
}
