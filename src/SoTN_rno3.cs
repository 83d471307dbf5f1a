/*
 * Entity update routines that run on an emulated CPU context using MIPS-style registers: arguments
 * arrive in A0/A1, results come back in V0, S0–S2 and RA are saved to a stack frame and restored
 * on exit, and RA is loaded with a return address before each call. Each entity routine takes an
 * entity pointer in A0 and checks its halfword at +0x2C. When that is zero, it calls
 * RNO3_InitializeEntity with a routine-specific address and fills fields from tables indexed by
 * the entity's halfword at +0x30. When it is non-zero, it animates the entity or applies its
 * per-frame behaviour. The three short routines near the top only forward control to the
 * Dispatcher.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rno3 {
        #region Funcs

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80180AD8(CpuContext c, IMemory m)
        {
            Dispatcher.Call(c, m, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80180AFC(CpuContext c, IMemory m)
        {
            var _m = (PSMemory)m;
            // Sign-extends the byte at V1 into T0, so 0xFF becomes 0xFFFFFFFF, before dispatching.
            c.T0 = (uint)(sbyte)_m.ReadU8(c.V1 + 0);
            Dispatcher.Call(c, m, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80180D54(CpuContext c, IMemory m)
        {
            Dispatcher.Call(c, m, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80182AF0(CpuContext c, IMemory m)
        {
            Dispatcher.Call(c, m, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801832B8(CpuContext c, IMemory m)
        {
            // Indirect call: the target address is whatever A0 holds on entry.
            Dispatcher.Call(c, m, c.A0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityBackgroundBlock(CpuContext c, IMemory m)
        {
            var _m = (PSMemory)m;
            c.SP -= 0x20;
            _m.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            _m.WriteU32(c.SP + 0x18, c.RA);
            _m.WriteU32(c.SP + 0x10, c.S0);
            c.V1 = _m.ReadU16(c.S1 + 0x30);
            c.A0 = _m.ReadU16(c.S1 + 0x2C);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0xA94;
            if (c.A0 != 0) {
                // S0 is set on both paths and kept in a callee-saved register, so the record
                // pointer survives the RNO3_InitializeEntity call and is still valid for the
                // shared RNO3_AnimateEntity call below.
                c.S0 = c.V0 + c.V1;
            } else {
                c.S0 = c.V0 + c.V1;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x920;
                c.RA = 0x801B0338;
                SoTN_rno3.RNO3_InitializeEntity(c, m);
                c.V0 = _m.ReadU16(c.S0 + 0x00);
                _m.WriteU16(c.S1 + 0x54, (ushort)c.V0);
                c.V0 = _m.ReadU16(c.S0 + 0x02);
                _m.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                c.V0 = _m.ReadU8(c.S0 + 0x04);
                // Bytes at +4 and +5 are widened and stored as halfwords, while the bytes at +8
                // and +0xA stay bytes.
                _m.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.V0 = _m.ReadU8(c.S0 + 0x05);
                _m.WriteU16(c.S1 + 0x5A, (ushort)c.V0);
                c.V0 = _m.ReadU16(c.S0 + 0x06);
                _m.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                c.V0 = _m.ReadU8(c.S0 + 0x08);
                _m.WriteU8(c.S1 + 0x19, (byte)c.V0);
                c.V0 = _m.ReadU8(c.S0 + 0x0A);
                _m.WriteU8(c.S1 + 0x18, (byte)c.V0);
                c.V0 = _m.ReadU32(c.S0 + 0x0C);
                // A zero word at record +0x0C leaves the entity's existing +0x34 value in place.
                if (c.V0 != 0) {
                    _m.WriteU32(c.S1 + 0x34, c.V0);
                }
            }
            // Runs on every call, including the initializing one. The record word at +0x10 is
            // passed as A0 and the entity as A1.
            c.A0 = _m.ReadU32(c.S0 + 0x10);
            c.A1 = c.S1;
            c.RA = 0x801B03AC;
            SoTN_rno3.RNO3_AnimateEntity(c, m);
            c.RA = _m.ReadU32(c.SP + 0x18);
            c.S1 = _m.ReadU32(c.SP + 0x14);
            c.S0 = _m.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityLockCamera(CpuContext c, IMemory m)
        {
            var _m = (PSMemory)m;
            c.SP -= 0x20;
            _m.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            _m.WriteU32(c.SP + 0x18, c.RA);
            _m.WriteU32(c.SP + 0x14, c.S1);
            // S1 holds the entity's +0x30 parameter for the whole routine, both as a table index
            // and in the camera-record calculation.
            c.S1 = _m.ReadU16(c.S0 + 0x30);
            c.V0 = _m.ReadU16(c.S0 + 0x2C);
            if (c.V0 == 0) {
                _m.WriteU8(c.S0 + 0x6D, (byte)0);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x914;
                c.RA = 0x801B0514;
                SoTN_rno3.RNO3_InitializeEntity(c, m);
                c.V1 = c.S1 & 0xFFFF;
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                // The byte table at 0x80180C24 chooses between two layouts. When the byte is zero,
                // +0x46 gets 0x10 and +0x47 gets the 0x80180C1C byte. Otherwise the two are
                // swapped and the selector itself is stored at +0x7C.
                c.V0 = _m.ReadU8(c.At + 0xC24);
                if (c.V0 == 0) {
                    _m.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
                    c.V0 = 0x10;
                    _m.WriteU8(c.S0 + 0x46, (byte)c.V0);
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V0 = _m.ReadU8(c.At + 0xC1C);
                    _m.WriteU8(c.S0 + 0x47, (byte)c.V0);
                } else {
                    _m.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V1 = _m.ReadU8(c.At + 0xC1C);
                    c.V0 = 0x10;
                    _m.WriteU8(c.S0 + 0x47, (byte)c.V0);
                    _m.WriteU8(c.S0 + 0x46, (byte)c.V1);
                }
            } else {
                _m.WriteU8(c.S0 + 0x6D, (byte)0);
                c.V1 = c.S1 & 0xFFFF;
                // Signed comparisons split parameters into <4 (always lock), 4–5 (lock only while
                // the word at 0x800730C0 is zero), 6 (special case below) and >6 (always lock).
                c.V0 = ((int)c.V1 < 4) ? 1u : 0u;
                var lockCamera = true;
                if (c.V0 != 0) {
                    c.V0 = ((int)c.V1 < 6) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.V1 < 6) ? 1u : 0u;
                    if (c.V0 != 0) {
                        c.V0 = 6;
                        c.V0 = 0x80070000;
                        c.V0 = _m.ReadU32(c.V0 + 0x30C0);
                        lockCamera = c.V0 == 0;
                    } else {
                        c.V0 = 6;
                        if (c.V1 == c.V0) {
                            c.V0 = 0x80090000;
                            c.V0 = _m.ReadU16(c.V0 + 0x7490);
                            // When bit 0x10 of the halfword at 0x80097490 is set, the word at
                            // 0x800730C0 is cleared, 0x500 is written to 0x800730C8, and +0x2C is
                            // incremented. On later calls it is then non-zero, and the lock is
                            // skipped this frame.
                            c.V0 = c.V0 & 16;
                            if (c.V0 == 0) {
                                c.V0 = 0x500;
                            } else {
                                c.V0 = 0x500;
                                c.At = 0x80070000;
                                _m.WriteU32(c.At + 0x30C0, 0);
                                c.At = 0x80070000;
                                _m.WriteU32(c.At + 0x30C8, c.V0);
                                c.V0 = _m.ReadU16(c.S0 + 0x2C);
                                c.V0 = c.V0 + 1;
                                _m.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
                                lockCamera = false;
                            }
                        }
                    }
                }
                if (lockCamera) {
                    // The camera words are written only while the entity's halfword at +0x44 is
                    // non-zero.
                    c.V0 = _m.ReadU16(c.S0 + 0x44);
                    if (c.V0 != 0) {
                        c.RA = 0x801B0484;
                        SoTN_rno3.RNO3_GetSideToPlayer(c, m);
                        c.V1 = _m.ReadU16(c.S0 + 0x7C);
                        // RNO3_GetSideToPlayer's result in V0 is reduced to 0 or 4. The mask is
                        // bit 2 when +0x7C is set and bit 1 otherwise, shifted to 4 either way.
                        if (c.V1 != 0) {
                            c.V0 = c.V0 & 2;
                            c.V1 = c.V0 << 1;
                        } else {
                            c.V0 = c.V0 & 1;
                            c.V1 = c.V0 << 2;
                        }
                        c.V0 = c.S1 << 3;
                        // Halfword index = side (0 or 4) + parameter*8, so each parameter has two
                        // 4-halfword records. For example, parameter 2 with side 4 gives index 20,
                        // byte offset 40, record 0x80180C54.
                        c.S1 = c.V1 + c.V0;
                        c.V0 = c.S1 & 0xFFFF;
                        c.V0 = c.V0 << 1;
                        c.V1 = 0x80180000;
                        c.V1 = c.V1 + 0xC2C;
                        c.V0 = c.V0 + c.V1;
                        // The four consecutive halfwords are zero-extended into the words at
                        // 0x800730C0, C4, C8 and CC.
                        c.V1 = _m.ReadU16(c.V0 + 0x00);
                        c.V0 = c.V0 + 2;
                        c.At = 0x80070000;
                        _m.WriteU32(c.At + 0x30C0, c.V1);
                        c.V1 = _m.ReadU16(c.V0 + 0x00);
                        c.V0 = c.V0 + 2;
                        c.At = 0x80070000;
                        _m.WriteU32(c.At + 0x30C4, c.V1);
                        c.V1 = _m.ReadU16(c.V0 + 0x00);
                        c.At = 0x80070000;
                        _m.WriteU32(c.At + 0x30C8, c.V1);
                        c.V0 = _m.ReadU16(c.V0 + 0x02);
                        c.At = 0x80070000;
                        _m.WriteU32(c.At + 0x30CC, c.V0);
                    }
                }
            }
            c.RA = _m.ReadU32(c.SP + 0x18);
            c.S1 = _m.ReadU32(c.SP + 0x14);
            c.S0 = _m.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B0580(CpuContext c, IMemory m)
        {
            var _m = (PSMemory)m;
            c.SP -= 0x20;
            _m.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            _m.WriteU32(c.SP + 0x1C, c.RA);
            _m.WriteU32(c.SP + 0x18, c.S2);
            _m.WriteU32(c.SP + 0x10, c.S0);
            c.V0 = _m.ReadU16(c.S1 + 0x30);
            c.V1 = _m.ReadU16(c.S1 + 0x2C);
            if (c.V1 == 0) {
                // The top four bits of +0x30 (0–15) select entries in the tables at
                // 0x80180CAC–0x80180CEC on both paths. S2 keeps this index across calls.
                c.S0 = c.V0 >> 12;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x8CC;
                c.RA = 0x801B064C;
                SoTN_rno3.RNO3_InitializeEntity(c, m);
                c.V0 = 0x80090000;
                c.V0 = _m.ReadU16(c.V0 + 0x7408);
                c.V0 = c.V0 - 0x14;
                // The new +0x24 value is the halfword at 0x80097408 minus 0x14. It is stored as 16
                // bits, so a value below 0x14 wraps.
                _m.WriteU16(c.S1 + 0x24, (ushort)c.V0);
                c.V0 = c.S0 & 0xFFFF;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V1 = _m.ReadU8(c.At + 0xCEC);
                _m.WriteU8(c.S1 + 0x18, (byte)c.V1);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V1 = _m.ReadU8(c.At + 0xCCC);
                c.V0 = c.V0 << 1;
                _m.WriteU8(c.S1 + 0x47, (byte)c.V1);
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                // This table has halfword entries, so the index is doubled first; the byte tables
                // at CEC and CCC use it undoubled.
                c.V1 = _m.ReadU16(c.At + 0xCDC);
                c.V0 = 4;
                _m.WriteU8(c.S1 + 0x19, (byte)c.V0);
                c.V0 = 0x800;
                _m.WriteU16(c.S1 + 0x1E, (ushort)c.V0);
                _m.WriteU16(c.S1 + 0x54, (ushort)c.V1);
            } else {
                c.S0 = c.V0 >> 12;
                c.S2 = c.S0 & 0xFFFF;
                c.V0 = c.S2 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                // The word table at 0x80180CAC has 4-byte entries, so the index is multiplied by
                // 4. The chosen word goes to RNO3_AnimateEntity with the entity in A1.
                c.A0 = _m.ReadU32(c.At + 0xCAC);
                c.A1 = c.S1;
                c.RA = 0x801B05C8;
                SoTN_rno3.RNO3_AnimateEntity(c, m);
                c.V0 = _m.ReadU16(c.S1 + 0x44);
                if (c.V0 != 0) {
                    // Once +0x44 is non-zero, the +0x19 and +0x1E values set during initialization
                    // are cleared to zero.
                    _m.WriteU8(c.S1 + 0x19, (byte)0);
                    _m.WriteU16(c.S1 + 0x1E, (ushort)0);
                    c.V0 = 0x80040000;
                    // Loads a function pointer from 0x8003C7DC and calls it with A0 = 0x634.
                    c.V0 = _m.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x634;
                    c.RA = 0x801B05F4;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 0x80080000;
                    c.A0 = c.A0 - 0x27A8;
                    // RNO3_AllocEntity is given the range 0x8007D858 to 0x8007EFD8, and its result
                    // in V0 is kept in S0.
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801B0604;
                    SoTN_rno3.RNO3_AllocEntity(c, m);
                    c.S0 = c.V0;
                    // When allocation returns zero, the new entity is skipped entirely. Both paths
                    // still reach the final call.
                    if (c.S0 == 0) {
                        c.A0 = 2;
                    } else {
                        c.A0 = 2;
                        c.A1 = c.S0;
                        c.RA = 0x801B0618;
                        SoTN_rno3.RNO3_CreateEntityFromCurrentEntity(c, m);
                        c.At = 0x80180000;
                        c.At = c.At + c.S2;
                        c.V0 = _m.ReadU8(c.At + 0xCD4);
                        // The new entity's +0x30 is set from the byte table at 0x80180CD4, indexed
                        // by this entity's top-nibble value.
                        _m.WriteU16(c.S0 + 0x30, (ushort)c.V0);
                    }
                    c.A0 = c.S1;
                    c.RA = 0x801B0634;
                    // The final dispatch gets this entity as its A0 argument.
                    Dispatcher.Call(c, m, 0x801B86C0);
                }
            }
            c.RA = _m.ReadU32(c.SP + 0x1C);
            c.S2 = _m.ReadU32(c.SP + 0x18);
            c.S1 = _m.ReadU32(c.SP + 0x14);
            c.S0 = _m.ReadU32(c.SP + 0x10);
            c.SP += 0x20;
        }

        #endregion
    }
}
