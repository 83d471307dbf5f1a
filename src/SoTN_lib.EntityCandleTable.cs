/*
 * Updates one entity, passed in A0, as a state machine on the 16-bit step value at entity offset
 * 44, using a CpuContext register file and a PSMemory view of memory. Step 0 initializes the
 * entity and picks a variant from the flag bits at offset 48. Steps 0 and 1 animate it and move to
 * step 2 once the byte at offset 72 is nonzero. Step 2 spawns child entities and advances to step
 * 3. Step 255 lets bits of a global 16-bit word move the value at offset 86 up or down. S0, S1 and
 * RA are saved in a 32-byte stack frame and restored before returning, so the caller keeps its
 * values across the calls made here.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

using System.Runtime.CompilerServices;

namespace Recompiled{
    public static partial class SoTN_lib{
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCandleTable(CpuContext c, IMemory m)
        {
            // The cast requires m to be a PSMemory; any other IMemory throws InvalidCastException.
            // Callees still receive the original m.
            PSMemory m2 = (PSMemory)m;
        c.SP = c.SP - 32u;
        m2.WriteU32((uint)((int)c.SP+20u), c.S1);
        // S1 keeps the entity pointer for the whole function, because A0 is reused for arguments
        // to every call.
        c.S1 = c.A0;
        m2.WriteU32((uint)((int)c.SP+24u), c.RA);
        m2.WriteU32((uint)((int)c.SP+16u), c.S0);
        c.V1 = m2.ReadU16((uint)((int)c.S1+44u));
        c.V0 = 2u;
        switch(c.V1){
            case 2:
                c.A0 = 12u;
                c.A1 = c.S1;
                c.A2 = (uint)((int)c.S1+188u);
                c.RA = 2149298404u;
                CreateEntityFromEntity_lib(c, m);
                c.V0 = 1u;
                m2.WriteU16((uint)((int)c.S1+236u), (ushort)c.V0);
                // A0 and A1 (A0 plus 6016) are passed to AllocEntity as a range. A zero result
                // skips all setup of the second child.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = (uint)((int)c.A0+6016u);
                c.RA = 2149298428u;
                AllocEntity_lib(c, m);
                c.S0 = c.V0;
                c.A0 = 2u;
                if(c.S0 != 0){
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149298452u;
                    CreateEntityFromEntity_lib(c, m);
                    c.V0 = m2.ReadU16((uint)((int)c.S0+6u));
                    c.V1 = 2u;
                    m2.WriteU16((uint)((int)c.S0+48u), (ushort)c.V1);
                    // The child's 16-bit value at offset 6 is lowered by 8 and wraps on underflow,
                    // e.g. 3 becomes 0xFFFB.
                    c.V0 = c.V0 - 8u;
                    m2.WriteU16((uint)((int)c.S0+6u), (ushort)c.V0);
                }
                // The step is read back and incremented from 2 to 3, so this case runs only once.
                c.V0 = m2.ReadU16((uint)((int)c.S1+44u));
                m2.WriteU16((uint)((int)c.S1+60u), (ushort)0);
                c.V0 = c.V0 + 1u;
                m2.WriteU16((uint)((int)c.S1+44u), (ushort)c.V0);
                c.V0 = 8u;
                m2.WriteU16((uint)((int)c.S1+86u), (ushort)c.V0);
                break;
            case 0:
            case 1:{
                if(c.V1 == 0){
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2300u;
                    c.RA = 2149298140u;
                    InitializeEntity_lib(c, m);
                    c.V1 = m2.ReadU16((uint)((int)c.S1+48u));
                    c.V0 = 116u;
                    m2.WriteU16((uint)((int)c.S1+36u), (ushort)c.V0);
                    // Bit 1024 takes priority over bit 512, so flags 0x600 give 17. If neither bit
                    // is set, V0 stays 0 from the mask and control falls through to the bit 256
                    // check.
                    c.V0 = c.V1 & 1024u;
                    if(c.V0 != 0){
                        c.V0 = 17u;
                    }else{
                        c.V0 = c.V1 & 512u;
                        if(c.V0 != 0)c.V0 = 18u;
                    }
                    if(c.V0 != 0){
                        m2.WriteU16((uint)((int)c.S1+86u), (ushort)c.V0);
                        c.V0 = 4u;
                        m2.WriteU16((uint)((int)c.S1+44u), (ushort)c.V0);
                        // Breaking here skips the animation below for this call. Step 4 then does
                        // nothing on later calls.
                        break;
                    }
                    c.V0 = c.V1 & 256u;
                    if(c.V0 != 0){
                        c.V0 = 112u;
                        m2.WriteU8((uint)((int)c.S1+24u), (byte)c.V0);
                        c.V0 = 8u;
                        m2.WriteU8((uint)((int)c.S1+25u), (byte)c.V0);
                        c.V0 = 192u;
                        m2.WriteU8((uint)((int)c.S1+108u), (byte)c.V0);
                    }else{
                        c.A0 = 61u;
                        c.A1 = c.S1;
                        c.A2 = (uint)((int)c.S1+188u);
                        c.V0 = 120u;
                        m2.WriteU16((uint)((int)c.S1+36u), (ushort)c.V0);
                        c.V0 = 8u;
                        m2.WriteU8((uint)((int)c.S1+70u), (byte)c.V0);
                        c.V0 = 12u;
                        m2.WriteU8((uint)((int)c.S1+71u), (byte)c.V0);
                        // Written as a ushort, this value becomes 0xFFF6, which reads as -10 when
                        // the field is treated as signed.
                        c.V0 = 4294967286u;
                        m2.WriteU16((uint)((int)c.S1+18u), (ushort)c.V0);
                        c.V0 = 2u;
                        m2.WriteU16((uint)((int)c.S1+16u), (ushort)0);
                        m2.WriteU16((uint)((int)c.S1+60u), (ushort)c.V0);
                        c.RA = 2149298288u;
                        CreateEntityFromEntity_lib(c, m);
                        c.V0 = 256u;
                        m2.WriteU16((uint)((int)c.S1+236u), (ushort)c.V0);
                    }
                }
                // This check runs after step 0's initialization and on every step 1 call.
                c.V0 = m2.ReadU16((uint)((int)c.S1+48u));
                c.V0 = c.V0 & 256u;
                if(c.V0 != 0){
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 6776u;
                    c.A1 = c.S1;
                    c.RA = 2149298332u;
                    AnimateEntity_lib(c, m);
                    break;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6760u;
                c.A1 = c.S1;
                c.RA = 2149298356u;
                AnimateEntity_lib(c, m);
                // A nonzero byte at offset 72 moves the entity to step 2 through SetStep.
                c.V0 = m2.ReadU8((uint)((int)c.S1+72u));
                if(c.V0 != 0){
                    c.A0 = 2u;
                    c.RA = 2149298380u;
                    SetStep_lib(c, m);
                }
                break;
            }
            case 3:{
                c.V0 = 8u;
                m2.WriteU16((uint)((int)c.S1+86u), (ushort)c.V0);
                break;
            }
            case 4:{
                c.V0 = 0u;
                break;
            }
            case 255:{
                // The value at offset 86 is sign-extended before it is passed to FntPrint.
                c.A1 = (uint)(short)m2.ReadU16((uint)((int)c.S1+86u));
                c.A0 = 2149253120u;
                c.A0 = c.A0 - 10236u;
                c.RA = 2149298520u;
                SoTN_main.FntPrint(c, m);
                c.V0 = 2148073472u;
                c.V0 = m2.ReadU16((uint)((int)c.V0+29848u));
                c.V0 = c.V0 & 128u;
                // Offset 48 acts as a latch, so each new press of bit 128 raises offset 86 by one.
                // For example, 5 becomes 6 and the latch is set. While the bit stays held, the
                // latch blocks further changes. When the bit clears, the latch resets.
                if(c.V0 != 0){
                    c.V0 = m2.ReadU16((uint)((int)c.S1+48u));
                    // This break leaves the switch entirely, so the bit 32 handling below is not
                    // run on this call.
                    if(c.V0 != 0)break;
                    c.V0 = m2.ReadU16((uint)((int)c.S1+86u));
                    c.V1 = m2.ReadU16((uint)((int)c.S1+48u));
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 | 1u;
                    m2.WriteU16((uint)((int)c.S1+86u), (ushort)c.V0);
                    m2.WriteU16((uint)((int)c.S1+48u), (ushort)c.V1);
                }else{
                    m2.WriteU16((uint)((int)c.S1+48u), (ushort)0);
                }
                c.V0 = 2148073472u;
                c.V0 = m2.ReadU16((uint)((int)c.V0+29848u));
                c.V0 = c.V0 & 32u;
                // Offset 46 latches bit 32 the same way, lowering offset 86 by one per press.
                if(c.V0 != 0){
                    c.V0 = m2.ReadU16((uint)((int)c.S1+46u));
                    if(c.V0 == 0){
                        c.V0 = m2.ReadU16((uint)((int)c.S1+86u));
                        c.V1 = m2.ReadU16((uint)((int)c.S1+46u));
                        c.V0 = c.V0 - 1u;
                        c.V1 = c.V1 | 1u;
                        m2.WriteU16((uint)((int)c.S1+86u), (ushort)c.V0);
                        m2.WriteU16((uint)((int)c.S1+46u), (ushort)c.V1);
                    }
                }else{
                    m2.WriteU16((uint)((int)c.S1+46u), (ushort)0);
                }
                break;
            }
            default:{
                // Any step not handled above changes no memory and only leaves 255 in V0.
                c.V0 = 255u;
                break;
            }
        }
            // The saved registers are restored and SP is moved back by 32, so the frame is
            // balanced before returning.
            c.RA = m2.ReadU32((uint)((int)c.SP+24u));
            c.S1 = m2.ReadU32((uint)((int)c.SP+20u));
            c.S0 = m2.ReadU32((uint)((int)c.SP+16u));
            c.SP = c.SP + 32u;
        return;
        }
    }
}
