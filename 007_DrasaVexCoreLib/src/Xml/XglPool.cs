/*
 * Groups one node allocator and one attribute allocator, so that reading code can draw both kinds
 * of object from one place and Clear empties both together.
 */
using DrasaVex.CoreLib.Containers;

namespace DrasaVex.CoreLib.Xml
{
  /// <summary>
  /// Пул объектов для формиреования XML-узлов
  /// </summary>
  public class XglPool
  {
    public readonly OiRecuperableAllocator<XglNode> NodesPool = new OiRecuperableAllocator<XglNode>();
    public readonly OiRecuperableAllocator<XglAttribute> AttrPool = new OiRecuperableAllocator<XglAttribute>();

    public XglNode AquireNode()
    {
      return NodesPool.Aquire();
    }

    public XglAttribute AquireAttribute()
    {
      return AttrPool.Aquire();
    }

    public void Clear()
    {
      NodesPool.Clear();
      AttrPool.Clear();
    }
  }
}
