/*
 * Five entry points share one tail. The tail walks a zero-terminated table of signed 16-bit
 * indices at 0x80182CB8 and uses each index to pick a 188-byte record relative to the base in S2.
 * In each record it clears a byte and copies S2's halfword at +0x14 into it, then stores two of
 * S2's halfwords as words at 0x8006C388 and 0x8006C390 and unwinds a 0x90-byte stack frame. The
 * entry points differ only in what runs first: a call with A0 from V0 or A0 = 5, an optional
 * increment of S2's halfword at +0x2E, or nothing. EntityBladeWeapon_no2 runs a small state
 * machine on the entity at A0 and builds a linked chain of records in state 0. On every call it
 * derives halfwords +16 and +0x12 from +0x1E, shifts the chain one step and writes four new values
 * around the entity's halfwords +2 and +6 into the last record.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no2
    {
        // 0x801CCE98
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CCE98(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Passes the incoming V0 as the first argument; RA is set to the address after the
            // call so the callee sees the return address a real call would leave.
            c.A0 = c.V0;
            c.RA = 0x801CCEA0;
            func_801CE1E8_no2(c, m);
            // S1 walks the index table at 0x80182CB8, two bytes per entry.
            c.S1 = 0x80180000;
            c.S1 = c.S1 + 0x2CB8;
            while (true) {
                // The signed read only decides termination: a zero entry ends the loop before any
                // record is touched, so an empty table goes straight to the stores below.
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0);
                c.V1 = mem.ReadU16(c.S1 + 0);
                if (c.V0 == 0) break;
                Interrupts.Poll(c, m);
                // The shift pair sign-extends V1 so negative entries give negative offsets, which
                // wrap below S2 in unsigned arithmetic.
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                // Offset = index*188 built from shifts: 2i+i = 3i, <<4 = 48i, minus i = 47i, <<2 =
                // 188i; entry 2 selects S2+376.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.V0 = mem.ReadU16(c.S2 + 0x14);
                c.S1 = c.S1 + 2;
                // Each selected record gets byte +168 cleared and halfword +20 set to the value S2
                // holds at +0x14.
                mem.WriteU8(c.S0 + 168, (byte)0);
                mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
            }
            // After the table, S2's halfwords at +0xB0 and +0xB4 are zero-extended and stored as
            // 32-bit words at 0x8006C388 and 0x8006C390.
            c.V0 = mem.ReadU16(c.S2 + 0xB0);
            c.At = 0x80070000;
            mem.WriteU32(c.At - 15480, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 0xB4);
            c.At = 0x80070000;
            mem.WriteU32(c.At - 15472, c.V0);
            // Reloads RA and S0-S4 from a 0x90-byte frame this method never pushed; SP must
            // already point at a frame with those saves at +0x78..+0x8C.
            c.RA = mem.ReadU32(c.SP + 0x8C);
            c.S4 = mem.ReadU32(c.SP + 0x88);
            c.S3 = mem.ReadU32(c.SP + 0x84);
            c.S2 = mem.ReadU32(c.SP + 0x80);
            c.S1 = mem.ReadU32(c.SP + 0x7C);
            c.S0 = mem.ReadU32(c.SP + 0x78);
            c.SP = c.SP + 0x90;
        }

        // 0x801CCEA8
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CCEA8_no2(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Same tail as func_801CCE98, but the call gets the constant 5 instead of the incoming
            // V0.
            c.A0 = 5;
            c.RA = 0x801CCEB0;
            func_801CE1E8_no2(c, m);
            c.S1 = 0x80180000;
            c.S1 = c.S1 + 0x2CB8;
            // Same table walk and record update as above, stopping at the first zero entry.
            while (true) {
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0);
                c.V1 = mem.ReadU16(c.S1 + 0);
                if (c.V0 == 0) break;
                Interrupts.Poll(c, m);
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.V0 = mem.ReadU16(c.S2 + 0x14);
                c.S1 = c.S1 + 2;
                mem.WriteU8(c.S0 + 168, (byte)0);
                mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
            }
            c.V0 = mem.ReadU16(c.S2 + 0xB0);
            c.At = 0x80070000;
            mem.WriteU32(c.At - 15480, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 0xB4);
            c.At = 0x80070000;
            mem.WriteU32(c.At - 15472, c.V0);
            // Same unwind; the 0x90-byte frame must already be in place.
            c.RA = mem.ReadU32(c.SP + 0x8C);
            c.S4 = mem.ReadU32(c.SP + 0x88);
            c.S3 = mem.ReadU32(c.SP + 0x84);
            c.S2 = mem.ReadU32(c.SP + 0x80);
            c.S1 = mem.ReadU32(c.SP + 0x7C);
            c.S0 = mem.ReadU32(c.SP + 0x78);
            c.SP = c.SP + 0x90;
        }

        // 0x801CD064
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CD064(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Only when V0 is zero does S2's halfword at +0x2E go up by one; only 16 bits are
            // written, so 0xFFFF wraps to 0.
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16(c.S2 + 0x2E); // 46
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S2 + 0x2E, (ushort)(c.V0)); // 46
            }
            // From here the body matches func_801CD14C.
            c.S1 = 0x80180000;
            c.S1 = c.S1 + 0x2CB8;
            while (true) {
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0);
                c.V1 = mem.ReadU16(c.S1 + 0);
                if (c.V0 == 0) break;
                Interrupts.Poll(c, m);
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.V0 = mem.ReadU16(c.S2 + 0x14);
                c.S1 = c.S1 + 2;
                mem.WriteU8(c.S0 + 168, (byte)0);
                mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
            }
            c.V0 = mem.ReadU16(c.S2 + 0xB0);
            c.At = 0x80070000;
            mem.WriteU32(c.At - 15480, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 0xB4);
            c.At = 0x80070000;
            mem.WriteU32(c.At - 15472, c.V0);
            c.RA = mem.ReadU32(c.SP + 0x8C);
            c.S4 = mem.ReadU32(c.SP + 0x88);
            c.S3 = mem.ReadU32(c.SP + 0x84);
            c.S2 = mem.ReadU32(c.SP + 0x80);
            c.S1 = mem.ReadU32(c.SP + 0x7C);
            c.S0 = mem.ReadU32(c.SP + 0x78);
            c.SP = c.SP + 0x90;
        }

        // 0x801CD070
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CD070(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Stores the incoming V0 plus one at +0x2E without reading the old value, so the
            // caller must already have the current value in V0; 0xFFFF wraps to 0.
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 0x2E, (ushort)(c.V0)); // 46
            // Remaining body is the shared table walk, stores and frame unwind.
            c.S1 = 0x80180000;
            c.S1 = c.S1 + 0x2CB8;
            while (true) {
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0);
                c.V1 = mem.ReadU16(c.S1 + 0);
                if (c.V0 == 0) break;
                Interrupts.Poll(c, m);
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.V0 = mem.ReadU16(c.S2 + 0x14);
                c.S1 = c.S1 + 2;
                mem.WriteU8(c.S0 + 168, (byte)0);
                mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
            }
            c.V0 = mem.ReadU16(c.S2 + 0xB0);
            c.At = 0x80070000;
            mem.WriteU32(c.At - 15480, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 0xB4);
            c.At = 0x80070000;
            mem.WriteU32(c.At - 15472, c.V0);
            c.RA = mem.ReadU32(c.SP + 0x8C);
            c.S4 = mem.ReadU32(c.SP + 0x88);
            c.S3 = mem.ReadU32(c.SP + 0x84);
            c.S2 = mem.ReadU32(c.SP + 0x80);
            c.S1 = mem.ReadU32(c.SP + 0x7C);
            c.S0 = mem.ReadU32(c.SP + 0x78);
            c.SP = c.SP + 0x90;
        }

        // 0x801CD14C
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CD14C(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Entry with no prefix: it starts directly at the table walk, so S2 and the stack
            // frame must already be set up.
            c.S1 = 0x80180000;
            c.S1 = c.S1 + 0x2CB8;
            while (true) {
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 0);
                c.V1 = mem.ReadU16(c.S1 + 0);
                if (c.V0 == 0) break;
                Interrupts.Poll(c, m);
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.V0 = mem.ReadU16(c.S2 + 0x14);
                c.S1 = c.S1 + 2;
                mem.WriteU8(c.S0 + 168, (byte)0);
                mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
            }
            c.V0 = mem.ReadU16(c.S2 + 0xB0);
            c.At = 0x80070000;
            mem.WriteU32(c.At - 15480, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 0xB4);
            c.At = 0x80070000;
            mem.WriteU32(c.At - 15472, c.V0);
            c.RA = mem.ReadU32(c.SP + 0x8C);
            c.S4 = mem.ReadU32(c.SP + 0x88);
            c.S3 = mem.ReadU32(c.SP + 0x84);
            c.S2 = mem.ReadU32(c.SP + 0x80);
            c.S1 = mem.ReadU32(c.SP + 0x7C);
            c.S0 = mem.ReadU32(c.SP + 0x78);
            c.SP = c.SP + 0x90;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBladeWeapon_no2(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Pushes a 0x28-byte frame saving S0-S4 and RA; S4 keeps the entity pointer from A0
            // for the whole method.
            c.SP = c.SP - 0x28;
            mem.WriteU32(c.SP + 0x20, c.S4);
            c.S4 = c.A0;
            mem.WriteU32(c.SP + 0x24, c.RA);
            mem.WriteU32(c.SP + 0x1C, c.S3);
            mem.WriteU32(c.SP + 0x18, c.S2);
            mem.WriteU32(c.SP + 0x14, c.S1);
            mem.WriteU32(c.SP + 0x10, c.S0);
            // A nonzero byte at +0x8C forces the state halfword at +0x2C to 8 before dispatch;
            // both branches load 8 into V0, but only this one stores it.
            c.V0 = mem.ReadU8(c.S4 + 0x8C);
            if (c.V0 == 0) {
                c.V0 = 8;
            } else {
                c.V0 = 8;
                mem.WriteU16(c.S4 + 0x2C, (ushort)(c.V0)); // 44
            }
            c.V1 = mem.ReadU16(c.S4 + 0x2C); // 44
            c.V0 = 1;
            // State 1 only copies halfword +0x9C into +30 (the value later passed to rsin and
            // rcos) and falls through to the shared update.
            if (c.V1 == c.V0) {
                c.V0 = unchecked((int)(c.V1) < 2) ? 1u : 0u;
                c.V0 = mem.ReadU16(c.S4 + 0x9C); // 156
                mem.WriteU16(c.S4 + 30, (ushort)(c.V0));
            } else {
                // State is an unsigned 16-bit value, so "less than 2" after excluding 1 means
                // state 0; every other state goes to the tests for 8 and 24.
                c.V0 = unchecked((int)(c.V1) < 2) ? 1u : 0u;
                if (c.V0 == 0) {
                    c.V0 = 8;
                    // State 8: word +8 becomes 0x80000 when halfword +0x14 is nonzero and
                    // 0xFFF80000 (-0x80000) when it is zero; then MoveEntity_no2 runs and bit 31
                    // of word +0x34 is set.
                    if (c.V1 == c.V0) {
                        c.V0 = 24;
                        c.V0 = mem.ReadU16(c.S4 + 0x14);
                        if (c.V0 != 0) {
                            c.V0 = 524288;
                        } else {
                            c.V0 = 524288;
                            c.V0 = 4294443008;
                        }
                        mem.WriteU32(c.S4 + 8, c.V0);
                        c.RA = 0x801CD398;
                        MoveEntity_no2(c, m);
                        c.V0 = mem.ReadU32(c.S4 + 0x34);
                        c.V1 = 2147483648;
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.S4 + 0x34, c.V0);
                    } else {
                        c.V0 = 24;
                        // State 24 clears halfword +60 and sets bit 30 of word +0x34; states other
                        // than 0, 1, 8 and 24 change nothing here.
                        if (c.V1 == c.V0) {
                            c.V1 = 1073741824;
                            c.V0 = mem.ReadU32(c.S4 + 0x34);
                            mem.WriteU16(c.S4 + 60, (ushort)0);
                            c.V0 = c.V0 | c.V1;
                            mem.WriteU32(c.S4 + 0x34, c.V0);
                        } else {
                            c.V1 = 1073741824;
                        }
                    }
                } else if (c.V1 == 0) {
                    // State 0: InitializeEntity_no2 gets the table at 0x80180964, then bytes +70
                    // and +71 are set to 6 and bit 2 of byte +0x19 is set.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x964;
                    c.RA = 0x801CD260;
                    InitializeEntity_no2(c, m);
                    c.A0 = 3;
                    c.V0 = mem.ReadU8(c.S4 + 0x19);
                    c.V1 = 6;
                    mem.WriteU8(c.S4 + 70, (byte)(c.V1));
                    mem.WriteU8(c.S4 + 71, (byte)(c.V1));
                    c.V0 = c.V0 | 4;
                    mem.WriteU8(c.S4 + 0x19, (byte)(c.V0));
                    // Calls through the function pointer stored at 0x8003C7B8 with A0 = 3 and A1 =
                    // 6; the low 16 bits of its result, sign-extended, pick a chain.
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 14408);
                    c.A1 = 6;
                    c.RA = 0x801CD290;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    // A result of -1 leaves the entity with no chain: word +0x7C is zeroed and,
                    // unlike the other path, +30 is not reloaded from +0x9C.
                    if (c.A0 == c.V0) {
                        c.V0 = c.A0 << 1;
                        mem.WriteU32(c.S4 + 0x7C, 0);
                    } else {
                        // Chain address = 0x80086FEC + index*52 (2i+i = 3i, <<2 = 12i, +i = 13i,
                        // <<2 = 52i); index 1 gives 0x80087020.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 0x6FEC;
                        c.S3 = c.V0 + c.V1;
                        c.A1 = 0;
                        c.V0 = mem.ReadU32(c.S4 + 0x34);
                        c.V1 = 8388608;
                        // The index goes to +100, and the chain pointer goes to +124, the same
                        // word read back as +0x7C later; bit 23 of +0x34 is also set.
                        mem.WriteU32(c.S4 + 100, c.A0);
                        mem.WriteU32(c.S4 + 124, c.S3);
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.S4 + 0x34, c.V0);
                        // Walks the chain through the pointer each record holds at +0, stopping at
                        // a null link.
                        if (c.S3 != 0) {
                            c.A2 = 51;
                            do {
                                Interrupts.Poll(c, m);
                                // A1 steps by 10 per record and is truncated to a byte. The first
                                // record gets 0 in bytes 4-6 and 10 in bytes 28-30, the second 10
                                // and 20. On the 26th record, bytes 28-30 get 260, stored as 4.
                                mem.WriteU8(c.S3 + 4, (byte)(c.A1));
                                mem.WriteU8(c.S3 + 5, (byte)(c.A1));
                                mem.WriteU8(c.S3 + 6, (byte)(c.A1));
                                c.V0 = mem.ReadU32(c.S3 + 4);
                                c.A1 = c.A1 + 10;
                                mem.WriteU8(c.S3 + 28, (byte)(c.A1));
                                mem.WriteU8(c.S3 + 29, (byte)(c.A1));
                                mem.WriteU8(c.S3 + 30, (byte)(c.A1));
                                c.V1 = mem.ReadU32(c.S3 + 28);
                                // Words +4 and +28 are duplicated to +16 and +40. The pair of
                                // entity halfwords +2 and +6, written together as the word at +8,
                                // is copied to +20, +32 and +44, so all four slots start with the
                                // same pair.
                                mem.WriteU32(c.S3 + 16, c.V0);
                                mem.WriteU32(c.S3 + 40, c.V1);
                                c.V0 = mem.ReadU16(c.S4 + 2);
                                mem.WriteU16(c.S3 + 8, (ushort)(c.V0));
                                c.V0 = mem.ReadU16(c.S4 + 6);
                                mem.WriteU16(c.S3 + 10, (ushort)(c.V0));
                                c.V0 = mem.ReadU32(c.S3 + 8);
                                c.V1 = mem.ReadU32(c.S3 + 8);
                                c.A0 = mem.ReadU32(c.S3 + 8);
                                mem.WriteU32(c.S3 + 20, c.V0);
                                mem.WriteU32(c.S3 + 32, c.V1);
                                mem.WriteU32(c.S3 + 44, c.A0);
                                // Halfword +50 is set to 51, and halfword +38 takes the entity's
                                // halfword +36.
                                c.V0 = mem.ReadU16(c.S4 + 36);
                                mem.WriteU16(c.S3 + 50, (ushort)c.A2);
                                mem.WriteU16(c.S3 + 38, (ushort)(c.V0));
                                c.S3 = mem.ReadU32(c.S3);
                            } while (c.S3 != 0);
                        }
                        c.V0 = mem.ReadU16(c.S4 + 0x9C); // 156
                        mem.WriteU16(c.S4 + 30, (ushort)(c.V0));
                    }
                }
            }
            // Shared update: S0 is the sign-extended halfword at +0x1E, the argument to both rsin
            // and rcos.
            c.S0 = (uint)(short)mem.ReadU16(c.S4 + 0x1E);
            c.A0 = c.S0;
            c.RA = 0x801CD3B4;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            // Each result is scaled by 13 (2v+v = 3v, <<2 = 12v, +v = 13v) and arithmetic-shifted
            // right 12, which floors. +16 gets the negated sine term and +0x12 the cosine term; a
            // result of 4096 gives 13 before negation.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = 0 - c.V1;
            c.V1 = (uint)((int)c.V1 >> 12);
            mem.WriteU16(c.S4 + 16, (ushort)(c.V1));
            c.RA = 0x801CD3D8;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            // S3 is the chain head stored by state 0; a zero pointer skips the shift loop.
            c.S3 = mem.ReadU32(c.S4 + 0x7C);
            c.V1 = (uint)((int)c.V1 >> 12);
            mem.WriteU16(c.S4 + 0x12, (ushort)(c.V1));
            if (c.S3 != 0) {
                // Five passes shift the chain one step. Each record copies words +8, +20, +32 and
                // +44 from the record it links to, and gets 51 or 10 at +50 depending on byte
                // +141. S3 ends on the sixth record, which receives the new values below.
                c.A1 = 0;
                c.A2 = 51;
                c.A0 = 10;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V1 = mem.ReadU32(c.S3 + 0);
                    c.V0 = mem.ReadU32(c.V1 + 8);
                    mem.WriteU32(c.S3 + 8, c.V0);
                    c.V0 = mem.ReadU32(c.V1 + 20);
                    mem.WriteU32(c.S3 + 20, c.V0);
                    c.V0 = mem.ReadU32(c.V1 + 32);
                    mem.WriteU32(c.S3 + 32, c.V0);
                    c.V0 = mem.ReadU32(c.V1 + 44);
                    mem.WriteU32(c.S3 + 44, c.V0);
                    c.V0 = mem.ReadU8(c.S4 + 141);
                    if (c.V0 != 0) {
                        mem.WriteU16(c.S3 + 50, (ushort)(c.A2));
                    } else {
                        mem.WriteU16(c.S3 + 50, (ushort)(c.A0));
                    }
                    c.A1 = c.A1 + 1;
                    c.V0 = unchecked((int)(c.A1) < 5) ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.S3 = c.V1;
                }
                c.S3 = c.V1;
            }
            // The value is negated when halfword +0x14 is nonzero, then cut back to signed 16 bits
            // by the shift pair.
            c.V0 = mem.ReadU16(c.S4 + 0x14);
            c.S2 = mem.ReadU16(c.S4 + 0x1E); // 30
            if (c.V0 != 0) {
                c.S2 = 0 - c.S2;
            }
            c.S2 = c.S2 << 16;
            c.S2 = (uint)((int)c.S2 >> 16);
            c.A0 = c.S2;
            c.RA = 0x801CD48C;
            SoTN_main.rsin(c, m);
            c.A0 = c.S2;
            // Four values are offsets from entity halfwords +2 and +6: -(20*sin)>>12 and
            // (20*cos)>>12 for the first pair, (4*sin)>>12 and -(4*cos)>>12 for the second. With
            // sin = 4096 and +2 holding 100, the first value is 100 - 20 = 80.
            c.S1 = c.V0 << 2;
            c.S1 = c.S1 + c.V0;
            c.S1 = c.S1 << 2;
            c.S1 = 0 - c.S1;
            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 2);
            c.S1 = (uint)((int)c.S1 >> 12);
            c.S1 = c.S1 + c.V0;
            c.RA = 0x801CD4B0;
            SoTN_main.rcos(c, m);
            c.A0 = c.S2;
            c.S0 = c.V0 << 2;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 2;
            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 6);
            c.S0 = (uint)((int)c.S0 >> 12);
            c.S0 = c.S0 + c.V0;
            c.RA = 0x801CD4D0;
            SoTN_main.rsin(c, m);
            c.A0 = c.S2;
            c.S2 = c.V0 << 2;
            c.V0 = (uint)(short)mem.ReadU16(c.S4 + 2);
            c.S2 = (uint)((int)c.S2 >> 12);
            c.S2 = c.S2 + c.V0;
            c.RA = 0x801CD4E8;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 2;
            c.V0 = 0 - c.V0;
            c.A1 = (uint)(short)mem.ReadU16(c.S4 + 6);
            // Old words +8 and +20 are read before they are overwritten and then moved to +32 and
            // +44, so the record keeps the previous pairs alongside the new ones.
            c.V1 = mem.ReadU32(c.S3 + 8);
            c.A0 = mem.ReadU32(c.S3 + 20);
            c.V0 = (uint)((int)c.V0 >> 12);
            // New pairs go to +8/+10 and +20/+0x16 as halfwords.
            mem.WriteU16(c.S3 + 8, (ushort)(c.S1));
            mem.WriteU16(c.S3 + 10, (ushort)(c.S0));
            mem.WriteU16(c.S3 + 20, (ushort)(c.S2));
            c.V0 = c.V0 + c.A1;
            mem.WriteU32(c.S3 + 32, c.V1);
            mem.WriteU32(c.S3 + 44, c.A0);
            mem.WriteU16(c.S3 + 0x16, (ushort)(c.V0));
            // +50 gets 51 when byte +141 is nonzero and 10 otherwise, matching the shift loop.
            c.V0 = mem.ReadU8(c.S4 + 141);
            if (c.V0 != 0) {
                c.V0 = 51;
            } else {
                c.V0 = 51;
                c.V0 = 10;
            }
            mem.WriteU16(c.S3 + 50, (ushort)(c.V0));
            // Pops the 0x28-byte frame, restoring S0-S4 and RA saved on entry.
            c.RA = mem.ReadU32(c.SP + 0x24);
            c.S4 = mem.ReadU32(c.SP + 0x20);
            c.S3 = mem.ReadU32(c.SP + 0x1C);
            c.S2 = mem.ReadU32(c.SP + 0x18);
            c.S1 = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
        }
    }
}
