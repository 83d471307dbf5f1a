/*
 * Processes an entity whose address arrives in A0 and is kept in S1, in one of two states chosen
 * by the 16-bit value at +44. In state 0 it calls InitializeEntity_nz0, gets a slot index from a
 * function pointer, and links the entity to a 52-byte record at 0x80086FEC plus index*52. It then
 * fills every record in that record's chain with the entity's coordinates and fixed bytes. In
 * state 1 it moves either the record or the entity and copies the entity's coordinates into the
 * record. Once the entity's y is below the record's +22 value, it passes the index to a second
 * function pointer and destroys the entity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_nz0 {    

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBloodDrips_nz0(CpuContext c, IMemory m) {
            PSMemory p = (PSMemory)m;
            // The 40-byte frame holds S0, S1 and RA at +24, +28 and +32, and the epilogue reads
            // them back from the same offsets.
            c.SP = (c.SP - 40);
            p.WriteU32((c.SP + 28), c.S1);
            c.S1 = c.A0;
            p.WriteU32((c.SP + 32), c.RA);
            p.WriteU32((c.SP + 24), c.S0);
            c.V1 = p.ReadU16((c.S1 + 44));
            // Both exits that end the entity set this flag, so DestroyEntity_nz0 is called in one
            // place before the shared epilogue.
            bool destroy = false;
            if (c.V1 == 0) {
                c.V0 = 1;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x0BE0;
                c.RA = 0x801C5D64;
                InitializeEntity_nz0(c, m);
                c.A0 = 2;
                c.V0 = 0x80040000;
                c.V0 = p.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                c.RA = 0x801C5D7C;
                // The function pointer is read from 0x80040000-14408 and called with A0=2 and
                // A1=1; its result is cut to a signed 16-bit index.
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                // An index of -1 destroys the entity at once, and no record is touched.
                if (c.A0 == c.V0) {
                    c.V0 = c.A0 << 1;
                    destroy = true;
                } else {
                    // This computes ((a0*3)*4+a0)*4, which is a0*52. For example, index 3 gives
                    // 156, so S0 = 0x80086FEC+156 = 0x80087088.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.S0 = c.V0 + c.V1;
                    c.V0 = p.ReadU32(c.S1 + 52);
                    c.V1 = 0x800000;
                    // The index is kept at +100 for the state 1 call, the record pointer at +124,
                    // and bit 0x800000 is set in the word at +52.
                    p.WriteU32((c.S1 + 100), c.A0);
                    p.WriteU16((c.S1 + 60), 0);
                    p.WriteU32((c.S1 + 124), c.S0);
                    c.V0 = c.V0 | c.V1;
                    p.WriteU32((c.S1 + 52), c.V0);
                    if (c.S0 != 0) {
                        c.A3 = 255;
                        c.A2 = 32;
                        c.A1 = 48;
                        c.A0 = 16;
                        // Follows the word at offset 0 of each record until it reads zero. Each
                        // record gets the entity's +2/+6 at +8/+20 and +10/+22, bytes 255/0/48 at
                        // +4..+6 and 32/0/16 at +16..+18, bits 55 set at +50, and entity +36 plus
                        // 1 at +38.
                        do {
                            // Interrupts are serviced once for each record in the chain.
                            Interrupts.Poll(c, m);
                            c.V0 = p.ReadU16(c.S1 + 2);
                            p.WriteU16((c.S0 + 20), (ushort)c.V0);
                            p.WriteU16((c.S0 + 8), (ushort)c.V0);
                            c.V0 = p.ReadU16(c.S1 + 6);
                            p.WriteU8((c.S0 + 4), (byte)c.A3);
                            p.WriteU8((c.S0 + 16), (byte)c.A2);
                            p.WriteU8((c.S0 + 5), 0);
                            p.WriteU8((c.S0 + 17), 0);
                            p.WriteU8((c.S0 + 6), (byte)c.A1);
                            p.WriteU8((c.S0 + 18), (byte)c.A0);
                            p.WriteU16((c.S0 + 22), (ushort)c.V0);
                            p.WriteU16((c.S0 + 10), (ushort)c.V0);
                            c.V0 = p.ReadU16(c.S0 + 50);
                            c.V1 = p.ReadU16(c.S1 + 36);
                            c.V0 = c.V0 | 55;
                            c.V1 = c.V1 + 1;
                            p.WriteU16((c.S0 + 50), (ushort)c.V0);
                            p.WriteU16((c.S0 + 38), (ushort)c.V1);
                            c.S0 = p.ReadU32(c.S0);
                        } while (c.S0 != 0);
                    }
                }
            } else {
                c.V0 = 1;
                // Only step 1 is handled; any other nonzero step just restores registers.
                if (c.V1 == c.V0) {
                    c.S0 = p.ReadU32(c.S1 + 124);
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x23C4;
                    c.A1 = 0;
                    c.RA = 0x801C5E54;
                    // The nonzero or zero result of the call at 0x801C070C (A0=0x801823C4, A1=0)
                    // picks which of the two moves is applied.
                    Dispatcher.Call(c, m, 0x801C070C);
                    if (c.V0 != 0) {
                        // On nonzero, record +22 grows by 2, and entity +46 is set to 1 only if it
                        // was zero.
                        c.V0 = p.ReadU16(c.S0 + 22);
                        c.V0 = c.V0 + 2;
                        p.WriteU16((c.S0 + 22), (ushort)c.V0);
                        c.V0 = p.ReadU16(c.S1 + 46);
                        if (c.V0 != 0) {
                            c.V0 = 1;
                        } else {
                            c.V0 = 1;
                            p.WriteU16((c.S1 + 46), (ushort)c.V0);
                        }
                    } else {
                        // On zero, +12 grows by 6144 each frame and is added to +4, so the steps
                        // grow: 6144, then 12288, and so on.
                        c.V0 = p.ReadU32(c.S1 + 12);
                        c.V1 = p.ReadU32(c.S1 + 4);
                        c.V0 = c.V0 + 6144;
                        c.V1 = c.V1 + c.V0;
                        p.WriteU32((c.S1 + 12), c.V0);
                        p.WriteU32((c.S1 + 4), c.V1);
                        // Keeps +22 within 8 of +10. If +10 minus +22 is 9 or more, +22 becomes
                        // +10 minus 8. For example, 100 and 90 give a difference of 10, so +22
                        // becomes 92, while 100 and 95 leave it unchanged.
                        c.V0 = (uint)((int)((short)p.ReadU16(c.S0 + 10)));
                        c.V1 = (uint)((int)((short)p.ReadU16(c.S0 + 22)));
                        c.A0 = c.V0;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                        if (c.V0 != 0) {
                            c.V0 = c.A0 - 8;
                        } else {
                            c.V0 = c.A0 - 8;
                            p.WriteU16((c.S0 + 22), (ushort)c.V0);
                        }
                    }
                    c.V0 = p.ReadU16(c.S1 + 2);
                    // +22 is read here, and the entity's y then replaces +10; the comparison below
                    // sign-extends that y.
                    c.V1 = (uint)((int)((short)p.ReadU16(c.S0 + 22)));
                    p.WriteU16((c.S0 + 8), (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S1 + 2);
                    p.WriteU16((c.S0 + 20), (ushort)c.V0);
                    c.V0 = p.ReadU16(c.S1 + 6);
                    p.WriteU16((c.S0 + 10), (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // For example, y=91 against +22=92 passes the saved index from +100 to the
                    // pointer at 0x80040000-14412 and destroys the entity.
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.A0 = p.ReadU32(c.S1 + 100);
                        c.V0 = 0x80040000;
                        c.V0 = p.ReadU32(c.V0 - 14412);
                        c.RA = 0x801C5F0C;
                        Dispatcher.Call(c, m, c.V0);
                        destroy = true;
                    }
                }
            }
            if (destroy) {
                c.A0 = c.S1;
                c.RA = 0x801C5F14;
                DestroyEntity_nz0(c, m);
            }
            // This restores the registers saved at entry and pops the 40-byte frame on every path.
            c.RA = p.ReadU32(c.SP + 32);
            c.S1 = p.ReadU32(c.SP + 28);
            c.S0 = p.ReadU32(c.SP + 24);
            c.SP = (c.SP + 40);
        }

    }
}
