/*
 * Holds one read-only name and value attached to an inventory object, set once by the internal
 * constructor. The Uid is the annotated object's Uid with an "Annotation" part named after the
 * attribute appended, so two annotations on one object differ in their Uid only by name. ToString
 * returns just the value.
 */
namespace EvteTo.VimAutomation.ViCore.Impl.V1.AnnotationManagement
{
   using Interop = EvteTo.VimAutomation.ViCore.Interop.V1;

   /// <summary>
   /// The value of a custom attribute on an inventory object.
   /// </summary>
   public class AnnotationImpl :
      Util10.VersionedObjectImpl,
      Interop.AnnotationManagement.AnnotationInterop
   {
      internal AnnotationImpl(string annotatedEntityId, string annotatedEntityUid, string name, string value, VimClient client)
      {
         AnnotatedEntityId = annotatedEntityId;
         Uid = Sdk.Types.V1.DistinguishedName.AppendRdn(annotatedEntityUid, "Annotation", name);
         Name = name;
         Value = value;
      }

      public string AnnotatedEntityId { get; private set; }

      public string Uid { get; private set; }

      public string Name { get; private set; }

      public string Value { get; private set; }

      public override string ToString()
      {
         return Value;
      }
   }
}
