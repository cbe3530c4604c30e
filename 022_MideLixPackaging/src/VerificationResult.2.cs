namespace MideLix.Packaging
{
    public enum VerificationResult
    {
        Success = 0,
        NotSigned = 1,
        NotSecure = 2,
        Tampered = 3
    }
}
