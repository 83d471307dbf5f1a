using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_CreateEntityFromCurrentEntity(CpuContext c, IMemory m)
        {
            // Keeps A0, A1 and RA in S0, S1 and a 32-byte stack frame, because the
            // DestroyEntity_bo1 call may change the argument registers; A1 is the target entity
            // and A0 is a 16-bit index.
            PSMemory p = (PSMemory)m;
            c.SP -= 32u;
            p.WriteU32((c.SP + 20u), (c.S1));
            c.S1 = c.A1;
            p.WriteU32((c.SP + 16u), (c.S0));
            c.S0 = c.A0;
            p.WriteU32((c.SP + 24u), (c.RA));
            c.A0 = c.S1;
            // RA is set to the emulated return address before the call, and DestroyEntity_bo1
            // receives the target entity in A0.
            c.RA = 0x801A7C38u;
            DestroyEntity_bo1(c, m);
            p.WriteU16((c.S1 + 38u), ((ushort)c.S0));
            // The index is cut to 16 bits and scaled by 4 to pick a word from the table at
            // 0x801809F4; for example, index 3 reads 0x80180A00, and that word is stored at offset
            // 40 of the target.
            c.S0 = c.S0 & (0xFFFFu);
            c.S0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = p.ReadU32((c.At + 2548u));
            c.V1 = 0x80070000u;
            // Loads the entity pointer held in the global word at 0x8006C3B8, then copies
            // halfwords +2 and +6 from that entity into the same offsets of the target.
            c.V1 = p.ReadU32((c.V1 - 15432u));
            p.WriteU32((c.S1 + 40u), (c.V0));
            c.V0 = p.ReadU16((c.V1 + 2u));
            p.WriteU16((c.S1 + 2u), ((ushort)c.V0));
            c.V0 = p.ReadU16((c.V1 + 6u));
            p.WriteU16((c.S1 + 6u), ((ushort)c.V0));
            // Restores the saved registers and frees the frame, so the caller sees S0 and S1
            // unchanged.
            c.RA = p.ReadU32((c.SP + 24u));
            c.S1 = p.ReadU32((c.SP + 20u));
            c.S0 = p.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_CreateEntityFromEntity(CpuContext c, IMemory m)
        {
            // Does the same as BO1_CreateEntityFromCurrentEntity, but A1 is the source entity for
            // halfwords +2 and +6 and A2 is the target, so S2 is saved as well.
            PSMemory p = (PSMemory)m;
            c.SP -= 32u;
            p.WriteU32((c.SP + 24u), (c.S2));
            c.S2 = c.A1;
            p.WriteU32((c.SP + 20u), (c.S1));
            c.S1 = c.A2;
            p.WriteU32((c.SP + 16u), (c.S0));
            c.S0 = c.A0;
            p.WriteU32((c.SP + 28u), (c.RA));
            c.A0 = c.S1;
            c.RA = 0x801A7CB4u;
            DestroyEntity_bo1(c, m);
            p.WriteU16((c.S1 + 38u), ((ushort)c.S0));
            c.S0 = c.S0 & (0xFFFFu);
            c.S0 = c.S0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.S0;
            c.V0 = p.ReadU32((c.At + 2548u));
            p.WriteU32((c.S1 + 40u), (c.V0));
            c.V0 = p.ReadU16((c.S2 + 2u));
            p.WriteU16((c.S1 + 2u), ((ushort)c.V0));
            c.V0 = p.ReadU16((c.S2 + 6u));
            p.WriteU16((c.S1 + 6u), ((ushort)c.V0));
            c.RA = p.ReadU32((c.SP + 28u));
            c.S2 = p.ReadU32((c.SP + 24u));
            c.S1 = p.ReadU32((c.SP + 20u));
            c.S0 = p.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A7D08(CpuContext c, IMemory m)
        {
            // Returns V0 = 1 only when the global halfwords at 0x800733DA and 0x800733DE are
            // within 16 and 32 of the halfwords at +2 and +6 of entity A0; otherwise it returns 0.
            PSMemory p = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = p.ReadU16((c.V0 + 13274u));
            c.V1 = p.ReadU16((c.A0 + 2u));
            c.V0 = c.V0 - c.V1;
            // The difference is sign-extended from 16 bits, made positive, and sign-extended
            // again; for example, 100 - 90 gives 10, which is below 17, so the second test runs.
            c.V0 = c.V0 << 16;
            c.V0 = ((uint)((int)(c.V0) >> 16));
            if (((int)(c.V0)) < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = ((uint)((int)(c.V0) >> 16));
            c.V0 = ((((int)(c.V0)) < 17) ? 1u : 0u);
            if (c.V0 == 0x0u)
            {
                // Ends early with 0, so the second axis is only read when the first one passes.
                c.V0 = 0x0u;
                return;
            }
            c.V0 = 0x0u;
            c.V0 = 0x80070000u;
            c.V0 = p.ReadU16((c.V0 + 13278u));
            c.V1 = p.ReadU16((c.A0 + 6u));
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 16;
            c.V0 = ((uint)((int)(c.V0) >> 16));
            if (((int)(c.V0)) < 0)
            {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V0 = ((uint)((int)(c.V0) >> 16));
            c.V0 = ((((int)(c.V0)) < 33) ? 1u : 0u);
        }
    }
}
