// Stand-in for the host suite's SDK: a plug-in's settings.
namespace KKMGMSuite.SDK.Mi.Descriptor
{
    public class BaseDescriptor
    {
        public string Description { get; set; }
        public GenericInteractorExt Interactor { get; set; }
    }

    /// <summary>
    /// Marks the interactor of a descriptor as a generic one.
    /// </summary>
    public class GenericInteractorExt
    {
    }
}
