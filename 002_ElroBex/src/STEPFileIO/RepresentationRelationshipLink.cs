/*
 * Pairs the entity number of a referenced representation with an optional transformation entity
 * number, and prints them as STEP-style "#n" references.
 */
namespace STEPFileIO
{
    public class RepresentationRelationshipLink
    {
        public int RepresentationRef;
        public int TransformationRef;

        public RepresentationRelationshipLink(int repref, int transref)
        {
            this.RepresentationRef = repref;
            this.TransformationRef = transref;
        }

        public override string ToString()
        {
            string strTrans = string.Empty;
            // A zero TransformationRef means no transformation, so (12, 0) prints "#12 " and (12,
            // 30) prints "#12 #30".
            if(this.TransformationRef != 0) strTrans = string.Format("#{0}", this.TransformationRef);
            return string.Format("#{0} {1}", this.RepresentationRef, strTrans);
        }
    }
}
