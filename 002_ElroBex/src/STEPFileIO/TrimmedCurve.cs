using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace STEPFileIO {
  // http://www.steptools.com/support/stdev_docs/stepim/part042/t361.html
  [DisplayName("TRIMMED_CURVE")]
  public class TrimmedCurve : BoundedCurve {
    /// <summary>
    /// No constructor here parses text, so all five fields stay at their defaults (null lists,
    /// false, the enum's zero value) until set through the properties.
    /// </summary>
    EntityRef<Curve> basis_curve;
    List<object> trim_1;
    List<object> trim_2;
    bool sense_agreement;
    TrimmingPreference master_representation;
    
    /// <summary>
    /// Pointer to the basis curve defining the geometry of this curve. This basis 
    /// curve will have only one supertype: Curve; it may be of any subtype of Curve 
    /// (e.g., LINE, ELLIPSE, B_SPLINE_CURVE, or one of their specializations or 
    /// complexes). Supertypes of the Bounded_curve that are neither curve nor 
    /// edge_curve will not have an instance of TrimmedCurve and its instance of 
    /// Curve or BoundedCurve and its instance of Edge in common. This means that 
    /// trimmed_curve is not compatible with GEOMETRIC_REPRESENTATION_ITEM and 
    /// TOPOLOGICAL_REPRESENTATION_ITEM.
    /// </summary>
    public EntityRef<Curve> BasisCurve
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return basis_curve; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { basis_curve = value; }
    }

    /// <summary>
    /// The first trim parameter with respect to the basis curve. Each trim parameter 
    /// may be expressed in one of two different ways: As a cartesian_point or as a 
    /// parameter_value. As an example of using a cartesian_point, a trim parameter 
    /// could be specified as the cartesian_point that coincided with the location of 
    /// the apex of a PARABOLA used as a basis_curve.
    /// </summary>
    public List<Object> Trim1
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return trim_1; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { trim_1 = value; }
    }

    /// <summary>
    /// The second trim parameter with respect to the basis curve. The semantics are the
    /// same as that of trim_1.
    /// </summary>
    public List<Object> Trim2
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return trim_2; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { trim_2 = value; }
    }

    /// <summary>
    /// Specifies whether the basis curve ends in the same direction as it starts (= .T.) 
    /// or in the opposite direction (= .F.).
    /// </summary>
    public bool SenseAgreement
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return sense_agreement; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { sense_agreement = value; }
    }

    /// <summary>
    /// Specifies which form of trimming data is considered to be the master 
    /// representation, cartesian_point (.CARTESIAN.), or parameter_value (.PARAMETER.). 
    /// The other form  of trimming data, if present, is defined to be duplicate, and 
    /// at this level of development it is only informational based on the basis_curve.
    /// </summary>
    public TrimmingPreference MasterRepresentation
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return master_representation; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { master_representation = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString() {
      // Items may mix point references and parameter values, and each prints through its own
      // ToString. String.Join throws on a null list, so both trims must be assigned before
      // printing.
      string l1tos = String.Join(",", Trim1);
      string l2tos = String.Join(",", Trim2);
      return base.ToString() + String.Format(
            " basis_curve={0} trim_1={1} trim_2={2} sense_agreement={3} master_representation={4}",
            BasisCurve, l1tos, l2tos, SenseAgreement, MasterRepresentation
        );
    }

    /// <summary>
    /// Leaves every field unset. The entity is filled only through the properties.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TrimmedCurve() { }
  }
}
