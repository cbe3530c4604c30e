namespace MideLix.Packaging
{
    public interface IRequiredProduct
    {
        string Name { get; }

        string MinVersion { get; }

        string MaxVersion { get; }
    }
}
