/*
 * Load operations that work as coroutine enumerators. MoveNext keeps a coroutine waiting until
 * IsDone is true, and Current reports progress. The asset and scene subclasses wrap Unity async
 * requests and fire their callback from IsDone once the request has finished. LoadedAssetBundle
 * only holds a loaded bundle.
 */
using UnityEngine;
using System;
using System.Collections;
public abstract class LoadOperationBase : IEnumerator
{
    public abstract bool IsDone();
    public abstract float GetPrograss();

    public object Current
    {
        // Returns the float progress, boxed as an object.
        get { return GetPrograss(); }
    }

    public virtual bool MoveNext()
    {
        // Returning false ends iteration, so a coroutine that yields this operation resumes once
        // loading is done.
        return !IsDone();
    }

    public virtual void Reset()
    {
    }
}

public abstract class LoadAssetOperationBase : LoadOperationBase
{
    public abstract T GetAsset<T>() where T : UnityEngine.Object;
}

public partial class LoadAssetOperation : LoadAssetOperationBase
{
    protected AssetBundleRequest m_Request;
    protected LoadFinishCallBack m_CallBack;

    public LoadAssetOperation(AssetBundleRequest Request)
    {
        m_Request = Request;
    }

    public LoadAssetOperation(AssetBundleRequest Request, LoadFinishCallBack CallBack)
    {
        m_Request = Request;
        m_CallBack = CallBack;
    }

    public override float GetPrograss()
    {
        return m_Request.progress;
    }

    public override bool IsDone()
    {
        // The callback fires on every IsDone call after completion, so polling again after it
        // returns true invokes the callback again.
        if (m_Request.isDone)
        {
            if (m_CallBack != null)
            {
                m_CallBack(m_Request.asset);
            }
            return true;
        }
        return false;
    }
}

public class LoadLevelOperation : LoadOperationBase
{

    protected AsyncOperation m_Request;
    protected Action m_CallBack;

    public LoadLevelOperation(string LevelName, UnityEngine.SceneManagement.LoadSceneMode LoadMode, Action CallBack)
    {
        // The scene starts loading as soon as the operation is constructed, not when it is first
        // iterated.
        m_Request = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(LevelName, LoadMode);
        m_CallBack = CallBack;
    }

    public override float GetPrograss()
    {
        return m_Request.progress;
    }

    public override bool IsDone()
    {
        if (m_Request.isDone)
        {
            if (m_CallBack != null)
            {
                m_CallBack();
            }
            return true;
        }
        return false;
    }
}

public class LoadedAssetBundle
{
    public LoadedAssetBundle(AssetBundle AssetBundle)
    {
        m_AssetBundle = AssetBundle;
    }
    public AssetBundle m_AssetBundle { get; private set; }
}
