/*
 * Keeps one ProtTableColumnCollec for callers, created by the constructor and exposed through a
 * read-write property that can swap it.
 */
using Brivatra.Helper.ClientServerSharedModels;

namespace Brivatra.AppController
{
 public class GUIController
 {
   public Helper.ClientServerSharedModels.ProtTableColumnCollec ProtTabColMetaData { get => _protTabColMetaData; set => _protTabColMetaData = value; }
   
   private  Helper.ClientServerSharedModels.ProtTableColumnCollec _protTabColMetaData = null;

    public GUIController()
   {
      // Replaces the null initializer, so the property returns an instance until a caller assigns
      // another.
      _protTabColMetaData = new Helper.ClientServerSharedModels.ProtTableColumnCollec();


   }
}
}
