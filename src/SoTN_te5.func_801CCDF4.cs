/*
 * Entity routines run on a CpuContext register file over PSMemory, taking arguments in A0–A2 and
 * returning results in V0; the non-leaf ones save RA and any S registers in a stack frame and
 * restore them before returning. func_801CCDF4 and func_801CCEC8 each take an object pointer in A0
 * and branch on its fields: bit 0x100 at +52, or whether the halfword at +44 is zero, decides
 * between spawning, updating and initializing. func_801CD084 works on the object whose pointer is
 * stored in a fixed global word. It animates that object, rebases its fields through
 * func_801CCFC4, and steers its byte at +124 before setting its velocity from that byte.
 * func_801CD020 and func_801CD050 each return a byte: a randomly chosen table entry, or the low
 * byte of an angle.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_te5
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CCDF4(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Reserves a 32-byte frame and saves S1, RA and S0; S1 then holds the object pointer
            // so it survives the calls below.
            c.SP = c.SP - 32U;
            a.WriteU32(c.SP + 20U, (uint)c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24U, (uint)c.RA);
            a.WriteU32(c.SP + 16U, (uint)c.S0);
            // Bit 0x100 of the word at +52 selects the spawn path; otherwise the halfword at +44
            // picks per-frame update when it is nonzero, or setup when it is zero.
            c.V0 = a.ReadU32(c.S1 + 52U);
            c.V0 = c.V0 & 256U;
            if (c.V0 != 0U)
            {
                // A0 becomes 2148007936 - 11512 and A1 lies 6016 bytes above it; both go to
                // TE5_AllocEntity, whose result comes back in V0.
                c.A0 = 2148007936U;
                c.A0 = c.A0 - 11512U;
                c.A1 = c.A0 + 6016U;
                c.RA = 2149371436U;
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                // A zero result skips the rest of the spawn.
                if (c.S0 != 0U)
                {
                    c.A0 = c.S0;
                    c.RA = 2149371456U;
                    Dispatcher.Call(c, m, 2149324528U);
                    // Called with 2, the source object S1 and the new object S0; afterwards the
                    // new object's halfword at +48 is cleared and the dispatcher target also runs
                    // on the source.
                    c.A0 = 2U;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149371472U;
                    TE5_CreateEntityFromEntity(c, m);
                    a.WriteU16(c.S0 + 48U, 0);
                    c.A0 = c.S1;
                    c.RA = 2149371484U;
                    Dispatcher.Call(c, m, 2149324528U);
                }
            }
            else
            {
                c.V0 = a.ReadU16(c.S1 + 44U);
                if (c.V0 != 0U)
                {
                    c.A0 = 2149056512U;
                    c.A0 = c.A0 + 6156U;
                    c.A1 = c.S1;
                    c.RA = 2149371524U;
                    TE5_AnimateEntity(c, m);
                    c.RA = 2149371532U;
                    func_801C1AA4(c, m);
                    // Adds 8192 to the word at +12 on each update, wrapping as unsigned 32-bit; 0
                    // becomes 8192, then 16384.
                    c.V0 = a.ReadU32(c.S1 + 12U);
                    c.V0 = c.V0 + 8192U;
                    a.WriteU32(c.S1 + 12U, (uint)c.V0);
                }
                else
                {
                    // Setup path passes the address 2144 bytes past the table base.
                    c.A0 = 2149056512U;
                    c.A0 = c.A0 + 2144U;
                    c.RA = 2149371568U;
                    TE5_InitializeEntity(c, m);
                }
            }
            // Restores the saved registers and releases the frame.
            c.RA = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32U;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CCEC8(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Saves S0 and RA in a 24-byte frame; S0 then keeps the object pointer across calls.
            c.SP = c.SP - 24U;
            a.WriteU32(c.SP + 16U, (uint)c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20U, (uint)c.RA);
            c.V0 = a.ReadU16(c.S0 + 44U);
            // Runs only while +44 is zero: it initializes from base+1940 and sets the halfwords at
            // +60, +64 and +66 to 1.
            if (c.V0 == 0U)
            {
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 1940U;
                c.RA = 2149371640U;
                TE5_InitializeEntity(c, m);
                c.V0 = 1U;
                a.WriteU16(c.S0 + 60U, (ushort)c.V0);
                a.WriteU16(c.S0 + 64U, (ushort)c.V0);
                a.WriteU16(c.S0 + 66U, (ushort)c.V0);
            }
            // Reads the byte 102 bytes before the object, which is offset 86 of the record that
            // starts 188 bytes before it; A1 points at that record below.
            c.A0 = a.ReadU8(c.S0 - 102U);
            // The unsigned compare passes only values 16..22, because smaller values wrap to large
            // numbers. Passing values map to index value-15 (1..7) and all others map to 0; for
            // example, 18 gives index 3.
            c.V0 = c.A0 - 16U;
            c.V0 = (uint)((uint)c.V0 < 7U ? 1 : 0);
            if (c.V0 == 0U)
            {
                c.A1 = c.S0 - 188U;
                c.A0 = 0U;
            }
            else
            {
                c.A1 = c.S0 - 188U;
                c.A0 = c.A0 - 15U;
            }
            c.A0 = c.A0 & 255U;
            // Each table entry is two halfwords, 4 bytes wide, so index 3 reads base+6316 into +16
            // and base+6318 into +18.
            c.V1 = c.A0 << 2;
            c.At = 2149056512U;
            c.At = c.At + c.V1;
            c.V0 = a.ReadU16(c.At + 6304U);
            a.WriteU16(c.S0 + 16U, (ushort)c.V0);
            c.At = 2149056512U;
            c.At = c.At + c.V1;
            c.V0 = a.ReadU16(c.At + 6306U);
            // Index 0 clears the bytes at +70 and +71; any other index sets both to 6.
            if (c.A0 == 0U)
            {
                a.WriteU16(c.S0 + 18U, (ushort)c.V0);
                a.WriteU8(c.S0 + 70U, (byte)0);
                a.WriteU8(c.S0 + 71U, (byte)0);
            }
            else
            {
                a.WriteU16(c.S0 + 18U, (ushort)c.V0);
                c.V0 = 6U;
                a.WriteU8(c.S0 + 70U, (byte)c.V0);
                a.WriteU8(c.S0 + 71U, (byte)c.V0);
            }
            // Copies the halfwords at +20, +2 and +6 from the record at A1 into the same offsets
            // of this object.
            c.V0 = a.ReadU16(c.A1 + 20U);
            a.WriteU16(c.S0 + 20U, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A1 + 2U);
            a.WriteU16(c.S0 + 2U, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A1 + 6U);
            a.WriteU16(c.S0 + 6U, (ushort)c.V0);
            // The dispatcher target runs on the object unless the record's halfword at +38 equals
            // 35.
            c.V1 = a.ReadU16(c.A1 + 38U);
            c.V0 = 35U;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 2149371824U;
                Dispatcher.Call(c, m, 2149324528U);
            }
            c.RA = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CCFC4(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Leaf routine with no frame, using unsigned 32-bit words. Net effect: +128 -= +136 -
            // (+0 - +8), +132 -= +140 - (+4 - +12), then +136 = +0 and +140 = +4. For example,
            // +0=100, +8=90, +136=40 and +128=50 give +128=20 and +136=100.
            c.A1 = a.ReadU32(c.A0);
            c.V0 = a.ReadU32(c.A0 + 8U);
            c.V1 = a.ReadU32(c.A0 + 128U);
            c.A1 = c.A1 - c.V0;
            c.V0 = a.ReadU32(c.A0 + 136U);
            // Keeps the word at +4 in A2 so that it can be stored to +140 afterwards.
            c.A2 = a.ReadU32(c.A0 + 4U);
            c.V0 = c.V0 - c.A1;
            c.V1 = c.V1 - c.V0;
            a.WriteU32(c.A0 + 136U, (uint)c.V0);
            c.V0 = a.ReadU32(c.A0 + 4U);
            c.A1 = a.ReadU32(c.A0 + 12U);
            a.WriteU32(c.A0 + 128U, (uint)c.V1);
            c.V1 = a.ReadU32(c.A0 + 140U);
            c.V0 = c.V0 - c.A1;
            c.V1 = c.V1 - c.V0;
            c.V0 = a.ReadU32(c.A0 + 132U);
            c.A1 = a.ReadU32(c.A0);
            a.WriteU32(c.A0 + 140U, (uint)c.V1);
            // Replaces the value just written to +140 with the original +4; the value in V1 is
            // still used for +132.
            a.WriteU32(c.A0 + 140U, (uint)c.A2);
            c.V0 = c.V0 - c.V1;
            a.WriteU32(c.A0 + 132U, (uint)c.V0);
            a.WriteU32(c.A0 + 136U, (uint)c.A1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CD020(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24U;
            a.WriteU32(c.SP + 16U, (uint)c.RA);
            c.RA = 2149371952U;
            Random_te5(c, m);
            // The low 3 bits give an index 0..7 into the byte table at base+6376, and the byte
            // found there is returned in V0.
            c.V0 = c.V0 & 7U;
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 6376U);
            c.RA = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CD050(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Loads the object pointer held in the global word at 2147942400 - 15764.
            c.V0 = 2147942400U;
            c.V0 = a.ReadU32(c.V0 - 15764U);
            c.SP = c.SP - 24U;
            a.WriteU32(c.SP + 16U, (uint)c.RA);
            // Sign-extends the halfwords at +130 and +134, so 0xFFFF is passed as 0xFFFFFFFF.
            c.A0 = (uint)(short)a.ReadU16(c.V0 + 130U);
            c.A1 = (uint)(short)a.ReadU16(c.V0 + 134U);
            c.RA = 2149372016U;
            TE5_GetAnglePointToEntityShifted(c, m);
            // Returns only the low 8 bits of the result; 0x1A3 becomes 0xA3.
            c.V0 = c.V0 & 255U;
            c.RA = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CD084(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24U;
            // Uses the same global object pointer as func_801CD050. It is reloaded from memory
            // after each call, because argument and result registers are not kept across calls.
            c.A1 = 2147942400U;
            c.A1 = a.ReadU32(c.A1 - 15764U);
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 6356U;
            a.WriteU32(c.SP + 16U, (uint)c.RA);
            c.RA = 2149372068U;
            TE5_AnimateEntity(c, m);
            c.RA = 2149372076U;
            func_801C1AA4(c, m);
            c.A0 = 2147942400U;
            c.A0 = a.ReadU32(c.A0 - 15764U);
            c.RA = 2149372092U;
            // Runs after animation, so the fields at +128..+140 are rebased from the current +0
            // and +4.
            func_801CCFC4(c, m);
            c.V0 = 2147942400U;
            c.V0 = a.ReadU32(c.V0 - 15764U);
            // Passes a byte from a fixed global address (A2), the object's byte at +124 (A1) and 5
            // (A0); the low byte of the result is written back to +124.
            c.A2 = 2149449728U;
            c.A2 = a.ReadU8(c.A2 - 8964U);
            c.A1 = a.ReadU8(c.V0 + 124U);
            c.A0 = 5U;
            c.RA = 2149372120U;
            TE5_AdjustValueWithinThreshold(c, m);
            c.V1 = 2147942400U;
            c.V1 = a.ReadU32(c.V1 - 15764U);
            a.WriteU8(c.V1 + 124U, (byte)c.V0);
            c.V0 = 2147942400U;
            c.V0 = a.ReadU32(c.V0 - 15764U);
            // Sets velocity from the updated +124 byte, with 31 as the second argument.
            c.A0 = a.ReadU8(c.V0 + 124U);
            c.A1 = 31U;
            c.RA = 2149372160U;
            TE5_SetEntityVelocityFromAngle(c, m);
            c.RA = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24U;
        }
    }
}
