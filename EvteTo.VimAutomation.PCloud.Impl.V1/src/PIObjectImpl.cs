using System;
using EvteTo.VimAutomation.PCloud.Interop.V1;
using EvteTo.VimAutomation.PCloud.Types.V1;
using EvteTo.VimAutomation.Sdk.Types.V1;

#nullable enable
namespace EvteTo.VimAutomation.PCloud.Impl.V1
{
   /// <summary>
   /// PI core object implementation
   /// </summary>
   internal abstract class PIObjectImpl : PIObjectCoreImpl,
                                          PIObjectInterop
   {
      #region Properties
      private string? _href;
      private string? _name;
      private string? _id;

      /// <summary>
      /// Starts as true, so the parameterless Initialize does nothing unless a derived type clears
      /// this flag first.
      /// </summary>
      protected bool IsInitialized { get; set; } = true;
      #endregion

      #region Constructors
      /// <summary>
      /// Create a new instance.
      /// </summary>
      /// <param name="name">PI name</param>
      /// <param name="distinguishedNameKey">Segment key for the distinguished name</param>
      /// <param name="href">PI href</param>
      /// <param name="connecitonId">PI connection id</param>
      protected PIObjectImpl(string name, string distinguishedNameKey, string href, string connecitonId)
         : base(connecitonId)
      {
         _name = name;
         _href = href;
         // The last href segment becomes the uid key, e.g. ".../dc/42" gives "42"; with no slash,
         // LastIndexOf returns -1 and the whole href is used.
         _uid = DistinguishedName.AppendRdn(_connectionId, distinguishedNameKey, href.Substring(href.LastIndexOf('/') + 1));
      }

      /// <summary>
      /// Create a new instance.
      /// </summary>
      /// <param name="name">PI name</param>
      /// <param name="distinguishedNameKey">Segment key for the distinguished name</param>
      /// <param name="href">PI href</param>
      /// <param name="id">PI id</param>
      /// <param name="connecitonId">PI connection id</param>
      protected PIObjectImpl(string name, string distinguishedNameKey, string? href, string id, string connecitonId)
         : base(connecitonId)
      {
         _name = name;
         _href = href;
         _id = id;
         // Here the uid is keyed on the id, so objects built from an href and objects built from
         // an id are never equal, even for the same item.
         _uid = DistinguishedName.AppendRdn(_connectionId, distinguishedNameKey, id);
      }
      #endregion

      #region Methods 
      /// <summary>
      /// Initializes the object if not initialized.
      /// </summary>
      /// <remarks>
      /// When overriden base should be called at the end of the method.
      /// </remarks>
      protected virtual void Initialize()
      {
         // Derived overrides do their work first and call base last, so this flag is only set once
         // that work has finished.
         if (IsInitialized)
         {
            return;
         }

         IsInitialized = true;
      }

      /// <summary>
      /// Initializes the object by copying the properties of the specified object.
      /// An overload to simplify object refresh
      /// </summary>
      /// <param name="ciObject">Object to initialize with</param>
      protected void Initialize(PIObjectImpl ciObject)
      {
         // Only the name is copied; href, id and uid keep their values from construction.
         _name = ciObject._name;
      }

      /// <summary>
      /// <c>string</c> representation of this object
      /// </summary>
      /// <returns>object name</returns>
      public override string ToString()
      {
         return Name;
      }
      #endregion

      #region Public properties
      /// <summary>
      /// Gets the url of this object.
      /// </summary>
      public virtual string Href => _href!;

      /// <summary>
      /// Gets the unique identifier of this object
      /// </summary>
      public virtual string Id => _id!;

      /// <summary>
      /// Name of the object.
      /// </summary>
      public virtual string Name => _name!;
      #endregion
   }
}
