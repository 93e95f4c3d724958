namespace Tuner.Resource
{
    /// <summary>
    /// The resource root of the Tuner framework, the twin of Tuner.Data.TDRoot for assets. Startup
    /// ticks it every frame through Update. The game loads its assets with Resources.Load and
    /// ObjectPool and asks nothing of this root, so no load is ever pending and a tick has nothing to
    /// finish. One shared instance through Singleton.
    /// </summary>
    public class TResRoot : Singleton<TResRoot>
    {
        /// <summary>
        /// The per-frame tick (Startup.Update): completes pending loads, of which there are none.
        /// </summary>
        public void Update()
        {
        }
    }
}
