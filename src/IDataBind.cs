/// <summary>
/// A component that takes a context object of its GameObject. The context binds itself into each
/// such component of its object when it starts.
/// </summary>
public interface IDataBind<T>
{
    void Bind(T context);
}
