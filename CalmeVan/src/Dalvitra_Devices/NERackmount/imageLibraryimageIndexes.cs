namespace CalmeVan.Dalvitra_Devices.NERackmount
{
    /// <summary>
    /// Positions of the rackmount's status icons in ImageLibrary.Images.TreeImages.
    /// </summary>
    public enum imageLibraryimageIndexes
    {
        NETWORK_STATUS_ONLINE = 17,
        NETWORK_STATUS_UNCONFIGURED = 18,
        NETWORK_STATUS_OFFLINE = 20,
        NETWORK_STATUS_FAILED = 21
    }
}
