/*
 * Three routines run over a shared CpuContext register file and PSMemory: arguments arrive in
 * A0/A1, results leave in V0, and each routine that saves RA or S registers moves SP down to make
 * a stack frame, saving them on entry and restoring them on exit. EntityFleaArmorAttackHitbox_are
 * fills the entity at A0 from a small table and from the entity 0xBC bytes before it, and may
 * destroy itself. CheckFieldCollisionY_are walks a list of relative points against an indirect
 * probe routine and adjusts a field of the object pointed to from 0x80070000-0x3C48.
 * UpdateFacingDirection_are writes into that same object.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_are
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityFleaArmorAttackHitbox_are(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            // A zero halfword at +44 sends control through InitializeEntity_are with A0 =
            // 0x80180C24 before the copying below.
            c.V0 = a.ReadU16(c.S0 + 44u);

            if (c.V0 == 0)
            {
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0xC24u;
                c.RA = 0x801CF4BCu;
                InitializeEntity_are(c, m);
            }

            // This byte sits at offset 0x56 of the entity at S0-0xBC, because 0xBC-0x66 = 0x56.
            c.A0 = a.ReadU8(c.S0 - 0x66u);
            c.V0 = 0x9u;
            c.V1 = c.A0 & 0xFF;

            // Only the value 9 picks index 1 (9-8), and every other value picks index 0, so the
            // table is read only at those two indexes.
            if (c.V1 != c.V0)
            {
                c.A1 = c.S0 - 0xBCu;
                c.A0 = 0;
            }
            else
            {
                c.A1 = c.S0 - 0xBCu;
                c.A0 = c.A0 - 0x8u;
            }

            // Entries are 4 bytes apart: with index 1, V1 = 4 and the first read below is at
            // 0x80180000+4+0x2BC4 = 0x80182BC8.
            c.V1 = c.A0 & 0xFF;
            c.V1 = c.V1 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = a.ReadU16(c.At + 0x2BC4u);
            a.WriteU16(c.S0 + 16u, (ushort)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = a.ReadU16(c.At + 0x2BC6u);
            a.WriteU16(c.S0 + 18u, (ushort)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = a.ReadU8(c.At + 0x2BCCu);
            a.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = a.ReadU8(c.At + 0x2BCEu);
            a.WriteU8(c.S0 + 71u, (byte)c.V0);
            // Halfwords at 0x14, 0x3C, 2 and 6 of the entity at S0-0xBC are copied to the same
            // offsets in this entity.
            c.V0 = a.ReadU16(c.A1 + 0x14u);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A1 + 0x3Cu);
            a.WriteU16(c.S0 + 60u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A1 + 0x2u);
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A1 + 0x6u);
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.A1 + 0x26u);
            c.V0 = 0x40u;

            // Any value other than 0x40 at +0x26 of the entity at S0-0xBC destroys this entity,
            // after its fields have already been written this call.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 0x801CF57Cu;
                DestroyEntity_are(c, m);
            }

            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CheckFieldCollisionY_are(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V1 = c.A1;
            c.A1 = 0x80070000u;
            c.A1 = a.ReadU32(c.A1 - 0x3C48u);
            c.SP = c.SP - 80u;
            a.WriteU32(c.SP + 76u, c.RA);
            a.WriteU32(c.SP + 72u, c.S4);
            a.WriteU32(c.SP + 68u, c.S3);
            a.WriteU32(c.SP + 64u, c.S2);
            a.WriteU32(c.SP + 60u, c.S1);
            a.WriteU32(c.SP + 56u, c.S0);
            c.V0 = a.ReadU32(c.A1 + 12u);

            // The loop runs only when the word at +12 of the pointed object is negative; otherwise
            // the routine returns with no probe calls.
            if ((int)c.V0 >= 0)
            {
                c.S0 = c.A0;
            }
            else
            {
                c.S0 = c.A0;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                c.S1 = a.ReadU16(c.A1 + 2u);
                c.S2 = a.ReadU16(c.A1 + 6u);

                // The count is the low 16 bits of the A1 argument, sign-extended, so a zero or
                // negative count makes no calls.
                if ((int)c.V0 <= 0)
                {
                    c.S3 = 0u;
                }
                else
                {
                    c.S3 = 0u;
                    c.S4 = c.V0;

                    // Each list entry is two halfwords added to the running S1/S2, so points are
                    // cumulative: with a base y of 100 and entries (0,4),(0,4), the probes test y
                    // = 104 and then y = 108.
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A0 = a.ReadU16(c.S0);
                        c.S0 = c.S0 + 2u;
                        // A2 points to a result buffer on the stack; bit 0 of its first word is
                        // tested after the call, and the halfword 32 bytes into it is used on a
                        // hit.
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A1 = a.ReadU16(c.S0);
                        c.V0 = 0x80040000u;
                        c.V0 = a.ReadU32(c.V0 - 0x3844u);
                        c.A0 = c.S1 + c.A0;
                        c.S1 = c.A0;
                        c.A1 = c.S2 + c.A1;
                        c.S2 = c.A1;
                        c.A0 = c.A0 << 16;
                        c.A1 = c.A1 << 16;
                        c.A0 = (uint)(((int)c.A0) >> 16);
                        c.A1 = (uint)(((int)c.A1) >> 16);
                        c.RA = 0x801CF624u;
                        // The probe is the routine whose address is held in the word at
                        // 0x80040000-0x3844, and it is called with the sign-extended x and y in
                        // A0/A1.
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = a.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 1;

                        if (c.V0 == 0)
                        {
                            c.S0 = c.S0 + 2u;
                        }
                        else
                        {
                            // On a hit, the buffer's halfword is added to +6 of the pointed
                            // object, and the loop stops at the first point that hits.
                            c.S0 = c.S0 + 2u;
                            c.V0 = 0x80070000u;
                            c.V0 = a.ReadU32(c.V0 - 0x3C48u);
                            c.A0 = a.ReadU16(c.SP + 48u);
                            c.V1 = a.ReadU16(c.V0 + 6u);
                            c.V1 = c.V1 + c.A0;
                            a.WriteU16(c.V0 + 6u, (ushort)c.V1);
                            break;
                        }

                        c.V0 = c.S3 + 1u;
                        c.S3 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        // The counter is compared as a sign-extended 16-bit value against the
                        // count, so the loop makes S4 calls when no point hits.
                        c.V0 = ((int)c.V0 < (int)c.S4) ? 1u : 0u;
                    } while (c.V0 != 0);
                }
            }

            c.RA = a.ReadU32(c.SP + 76u);
            c.S4 = a.ReadU32(c.SP + 72u);
            c.S3 = a.ReadU32(c.SP + 68u);
            c.S2 = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateFacingDirection_are(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.RA);
            c.RA = 0x801CF6A8u;
            GetSideToPlayer_are(c, m);
            // Only bit 0 of the side value is kept and then inverted, so a result of 1 stores 0
            // and a result of 2 stores 1.
            c.V0 = c.V0 & 0x1;
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 - 0x3C48u);
            c.V0 = c.V0 ^ 0x1u;
            a.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
