namespace EscapeSystem.ObjReferenceInterface
{
    /// <summary>
    /// 参照物: ObjReferenceGroup.Init から初期化される
    /// </summary>
    public interface IReference
    {
        void Init(BaseGameManager manager);
    }
}
