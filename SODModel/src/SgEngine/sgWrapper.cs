/*
 * Wraps a natively allocated beam pointer so that it is destroyed and freed once, through Dispose
 * or else through the finalizer. Two plain value structs for section geometry and scores sit
 * alongside it.
 */
using System;

namespace SgEngine
{
    public class MultiSpanCompositeBeamWrapper : IDisposable
    {
        unsafe MultiSpanCompositeBeam* beam;
        ~MultiSpanCompositeBeamWrapper()
        {
            CleanUp();
        }

        unsafe void CleanUp()
        {
            // The pointer is nulled after freeing, so a later Dispose or finalizer call returns
            // here.
            if (beam == null) return;
            // Destroys the beam before freeing its memory.
            Module1.DestroyMultiSpanCompositeBeam(beam);
            Module1.delete(beam, 4832ul);
            beam = null;
        }
        public unsafe MultiSpanCompositeBeam* Beam()
        {
            return beam;
        }
        internal unsafe void Beam(MultiSpanCompositeBeam* value)
        {
            beam = value;
        }
        /// <summary>
        /// The largest span moment of the beam, continuous over its supports under its uniform
        /// load, in kNm.
        /// </summary>
        public unsafe double TheMaxMs()
        {
            // Copies nofSpans values from the native array into a managed one and dereferences
            // beam unchecked, so a beam must be set first.
            double[] spans = new double[beam->nofSpans];
            for (int i = 0; i < spans.Length; i++)
                spans[i] = beam->spans[i];
            // Scales the raw moment by 1e-6, so 250,000,000 becomes 250.
            return SgStatics.MaxSpanMoment(spans, beam->load) * 1e-6;
        }
        protected virtual void Dispose(bool disposing)
        {
            // Cleans up on both the Dispose and the finalizer path, since the held resource is
            // native memory.
            CleanUp();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Value type, so assignment copies all six fields.
    /// </summary>
    public struct ProfGeom
    {
        public double h, b, tf, tw, G, Um;

        public ProfGeom(double h, double b, double tf, double tw, double G, double Um)
        {
            this.h = h;
            this.b = b;
            this.tf = tf;
            this.tw = tw;
            this.G = G;
            this.Um = Um;
        }
    }
    public struct EcologyScore
    {
        public double gwp;
        public double odp;
        public double pocp;
        public double ap;
        public double ep;
        public double pene;
        public double pee;

        public EcologyScore(double gwp, double odp, double pocp, double ap, double ep, double pene, double pee)
        {
            this.gwp = gwp;
            this.odp = odp;
            this.pocp = pocp;
            this.ap = ap;
            this.ep = ep;
            this.pene = pene;
            this.pee = pee;
        }
    }
}
