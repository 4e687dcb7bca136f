/// <summary>
/// The asset that the request loaded, once it is done.
/// </summary>
public partial class LoadAssetOperation
{
    public override T GetAsset<T>()
    {
        return m_Request.asset as T;
    }
}
