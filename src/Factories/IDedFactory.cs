namespace Factories {
    /// <summary>
    /// A symbol and the factory that makes its objects.
    /// </summary>
    [System.Serializable]
    public class IDedFactory : KeyValForProcGen<char, GeneralFactory> { }
}
