/*
 * Adds an integer Name field to the action buffer encoding, written and read right after whatever
 * the base class writes or reads.
 */
using ApolloTdr.NonTlv;
namespace Apollo
{
    public abstract class ApolloPayInfoBase : ApolloActionBufferBase
    {
        public int Name;

        public ApolloPayInfoBase()
        {
        }

        public ApolloPayInfoBase(int action)
            : base(action)
        {
        }

        protected override void BeforeEncode(ApolloBufferWriter writer)
        {
            base.BeforeEncode(writer);
            // Must stay in the same order as the read in BeforeDecode.
            writer.Write(Name);
        }

        protected override void BeforeDecode(ApolloBufferReader reader)
        {
            base.BeforeDecode(reader);
            reader.Read(ref Name);
        }
    }
}
