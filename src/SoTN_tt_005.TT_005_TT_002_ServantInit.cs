/*
 * Sets up two adjacent entity records and then, each update, moves a record toward a target point
 * that is either fixed or swings around a base point. TT_005_TT_002_ServantInit copies a
 * 256-halfword table and passes it to LoadImage. It then clears and fills the record at 0x80070000
 * + 14024 and the one 188 bytes after it, and runs the routine whose address sits at 0x80040000 -
 * 14220 on each. TT_005_TT_002_UpdateServantDefault runs that same routine, picks a target, turns
 * distance into velocity and adds velocity to position. It also counts updates that pass a series
 * of checks, and resets the record's step once the count is reached. Both routines share scratch
 * words just below 0x80180000 - 27820. The init routine zeroes -27864 and -27860, and the update
 * routine reads both.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled {
    public static partial class SoTN_tt_005 {
        /// <summary>
        /// Takes a mode in A0 and keeps it in S0. Mode 3 only runs func_80178C14 with A0 = 0 and A1
        /// = 1, then returns. Mode 1 makes that call and then does the full setup. Any other mode
        /// skips the call and goes straight to the setup. S0, S1, S2 and RA are saved in a 40-byte
        /// frame and restored at L4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TT_005_TT_002_ServantInit(CpuContext c, IMemory m) {
            PSMemory _mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            // This word is copied to 0x80180000 - 27928 before the mode test, so every mode,
            // including 3, makes the copy.
            c.V0 = _mem.ReadU32(c.V0 - 13372u);
            c.SP = c.SP - 40u;
            _mem.WriteU32(c.SP + 24u, c.S0);
            c.S0 = c.A0;
            _mem.WriteU32(c.SP + 36u, c.RA);
            _mem.WriteU32(c.SP + 32u, c.S2);
            _mem.WriteU32(c.SP + 28u, c.S1);
            c.At = 0x80180000u;
            _mem.WriteU32(c.At - 27928u, c.V0);
            c.V0 = 1u;
            c.A0 = 0u;
            // Mode 2, for example, fails both tests and jumps to L_80178A34 without the call.
            if(c.S0 != c.V0) {
                c.V0 = 3u;
                if(c.S0 != c.V0) {
                    goto L_80178A34;
                }
            }
            c.A1 = 1u;
            c.RA = 0x8017473Cu;
            func_80178C14(c, m);
            c.V0 = 3u;
            if(c.S0 == c.V0) {
                goto L4;
            }
            L_80178A34:
            c.V1 = 0x80070000u - 3124u;
            c.A1 = 0x80170000u + 8936u;
            c.A0 = 0u;
            L3:
            Interrupts.Poll(c, m);
            c.V0 = _mem.ReadU16(c.A1);
            c.A1 = c.A1 + 2u;
            c.A0 = c.A0 + 1u;
            _mem.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = (int)c.A0 < 0x100 ? 1u : 0u;
            if(c.V0 != 0) {
                c.V1 = c.V1 + 2u;
                goto L3;
            }
            c.V1 = c.V1 + 2u;
            // Four halfwords go on the stack: 0 at SP+16, 0xF4 at SP+18, 0x100 at SP+20 and 1 at
            // SP+22. Their address goes in A0 and the freshly filled buffer in A1. The 0x100
            // matches the 256 halfwords just copied.
            c.A0 = c.SP + 16u;
            c.A1 = 0x80070000u - 3124u;
            c.V0 = 0x100u;
            _mem.WriteU16(c.SP + 20u, (ushort)c.V0);
            c.V0 = 1u;
            _mem.WriteU16(c.SP + 22u, (ushort)c.V0);
            c.V0 = 0xF4u;
            _mem.WriteU16(c.SP + 16u, (ushort)0);
            _mem.WriteU16(c.SP + 18u, (ushort)c.V0);
            c.RA = 0x801747A4u;
            SoTN_main.LoadImage(c, m);
            // S2 holds the first record's base address until it is advanced by 188. Before the
            // record is cleared, 0x80170000 + 64 is stored at offset 80 of the structure whose
            // address sits at 0x80040000 - 14456.
            c.S2 = 0x80070000u + 14024u;
            c.A0 = c.S2;
            c.V0 = 0x80040000u;
            c.V0 = _mem.ReadU32(c.V0 - 14456u);
            c.V1 = 0x80170000u + 64u;
            _mem.WriteU32(c.V0 + 80u, c.V1);
            c.RA = 0x801747C8u;
            DestroyEntity_tt_005(c, m);
            // These absolute addresses are fields of the record in S2. Addresses 14114, 14046,
            // 14108, 14072, 14060, 14044 and 14062 are offsets 90, 22, 84, 48, 36, 20 and 38 from
            // 14024, the same offsets the second record is given through A0 below. The halfword
            // store cuts 0xFFFF8014 to 0x8014.
            c.V0 = 0x6Cu;
            c.At = 0x80070000u;
            _mem.WriteU16(c.At + 14114u, (ushort)c.V0);
            c.V0 = 0x140u;
            c.At = 0x80070000u;
            _mem.WriteU16(c.At + 14046u, (ushort)c.V0);
            c.V0 = 0xFFFF8014u;
            c.At = 0x80070000u;
            _mem.WriteU16(c.At + 14108u, (ushort)c.V0);
            c.V0 = 0x80070000u;
            c.V0 = _mem.ReadU16(c.V0 + 13308u);
            c.V1 = 0x80070000u;
            c.V1 = _mem.ReadU16(c.V1 + 13292u);
            c.At = 0x80070000u;
            _mem.WriteU16(c.At + 14072u, (ushort)0);
            // Offset 36 gets the halfword at +13308 minus 2, whereas the second record gets minus
            // 3.
            c.V0 = c.V0 - 2u;
            c.At = 0x80070000u;
            _mem.WriteU16(c.At + 14060u, (ushort)c.V0);
            c.V0 = 1u;
            c.At = 0x80070000u;
            _mem.WriteU16(c.At + 14044u, (ushort)c.V1);
            // The words at offsets 0 and 4 get a starting position. In mode 1 these are 0x800000
            // and 0xFFE00000, whose upper halfwords are 128 and -32. Offset 38 becomes 0xD1 if
            // either bit of 0x60 is set in the word at 0x80040000 - 14584, and 0xD8 otherwise.
            if(c.S0 == c.V0) {
                c.V0 = 0x80040000u;
                c.V0 = _mem.ReadU32(c.V0 - 14584u);
                c.V0 = c.V0 & 0x60u;
                c.V0 = c.V0 != 0 ? 0xD1u : 0xD8u;
                c.At = 0x80070000u;
                _mem.WriteU16(c.At + 14062u, (ushort)c.V0);
                c.V0 = 0x800000u;
                _mem.WriteU32(c.S2, c.V0);
                c.V0 = 0xFFE00000u;
            } else {
                // With bit 0x20 set, X is 0xC00000 when func_80179268 returns nonzero and 0x400000
                // when it returns zero, and Y is 0xA00000. The upper halfwords 192, 64 and 160
                // match the fixed targets the update routine picks under the same bit.
                c.V0 = 0x80040000u;
                c.V0 = _mem.ReadU16(c.V0 - 14584u);
                c.V1 = 0xD1u;
                c.At = 0x80070000u;
                _mem.WriteU16(c.At + 14062u, (ushort)c.V1);
                c.V0 = c.V0 & 0x20u;
                if(c.V0 != 0) {
                    c.RA = 0x80174888u;
                    func_80179268(c, m);
                    c.V0 = c.V0 != 0 ? 0xC00000u : 0x400000u;
                    _mem.WriteU32(c.S2, c.V0);
                    c.V0 = 0xA00000u;
                } else {
                    // X is the word at +13272 plus 0x180000 when the halfword at +13292 is
                    // nonzero, or minus 0x180000 when it is zero. Y is the word at +13276 minus
                    // 0x200000. In upper halfwords these offsets are ±24 and -32, the same base
                    // offsets the update routine uses.
                    c.V0 = 0x80070000u;
                    c.V0 = _mem.ReadU16(c.V0 + 13292u);
                    c.V1 = 0x80070000u;
                    c.V1 = _mem.ReadU32(c.V1 + 13272u);
                    c.V0 = c.V0 != 0 ? 0x180000u : 0xFFE80000u;
                    c.V0 = c.V1 + c.V0;
                    _mem.WriteU32(c.S2, c.V0);
                    c.V0 = 0x80070000u;
                    c.V0 = _mem.ReadU32(c.V0 + 13276u);
                    c.V1 = 0xFFE00000u;
                    c.V0 = c.V0 + c.V1;
                }
            }
            _mem.WriteU32(c.S2 + 4u, c.V0);
            c.A0 = c.S2;
            c.A1 = 0u;
            c.A2 = 0u;
            // S0 and S1 are callee-saved registers, so the slot address and the A3 argument can be
            // reused for the second call. Each call reads the slot when it is made. Offset 36 of
            // the first record is copied to 0x80180000 - 27924 before the call.
            c.S1 = 0x80180000u - 27920u;
            c.A3 = c.S1;
            c.S0 = 0x80040000u - 14220u;
            c.V0 = _mem.ReadU16(c.S2 + 36u);
            c.V1 = _mem.ReadU32(c.S0);
            c.At = 0x80180000u;
            _mem.WriteU32(c.At - 27924u, c.V0);
            // S2 advances to the second record before the call, but A0 already holds the first
            // record.
            c.S2 = c.S2 + 188u;
            c.RA = 0x80174918u;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S2;
            c.RA = 0x80174920u;
            // The second record is cleared, then gets 0xD9 at offset 38, the same values as the
            // first at offsets 90, 22, 84, 20 and 48, and offset 36 = +13308 minus 3. No position
            // is written for it here.
            DestroyEntity_tt_005(c, m);
            c.A0 = c.S2;
            c.V0 = 0xD9u;
            _mem.WriteU16(c.A0 + 38u, (ushort)c.V0);
            c.V0 = 0x6Cu;
            _mem.WriteU16(c.A0 + 90u, (ushort)c.V0);
            c.V0 = 0x140u;
            _mem.WriteU16(c.A0 + 22u, (ushort)c.V0);
            c.V0 = 0xFFFF8014u;
            _mem.WriteU16(c.A0 + 84u, (ushort)c.V0);
            c.V0 = 0x80070000u;
            c.V0 = _mem.ReadU16(c.V0 + 13308u);
            c.A1 = 0u;
            c.V0 = c.V0 - 3u;
            _mem.WriteU16(c.A0 + 36u, (ushort)c.V0);
            c.V0 = 0x80070000u;
            c.V0 = _mem.ReadU16(c.V0 + 13292u);
            c.A2 = 0u;
            _mem.WriteU16(c.A0 + 48u, (ushort)0);
            _mem.WriteU16(c.A0 + 20u, (ushort)c.V0);
            c.V0 = _mem.ReadU32(c.S0);
            c.At = 0x80180000u;
            // The update routine republishes offset 36 only when -27860 is nonzero, and takes the
            // 0xDB branch only when -27864 is 2 or more.
            _mem.WriteU32(c.At - 27864u, 0u);
            c.At = 0x80180000u;
            _mem.WriteU32(c.At - 27860u, 0u);
            c.A3 = c.S1;
            c.RA = 0x80174988u;
            Dispatcher.Call(c, m, c.V0);
            L4:
            c.RA = _mem.ReadU32(c.SP + 36u);
            c.S2 = _mem.ReadU32(c.SP + 32u);
            c.S1 = _mem.ReadU32(c.SP + 28u);
            c.S0 = _mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;
            return;
        }
        /// <summary>
        /// Keeps the record from A0 in S0. It first runs the slot routine with the same arguments
        /// the init routine used. It then picks a target X at 0x80180000 - 27856 and a target Y at
        /// - 27852. Finally it acts on the halfword step at offset 44: step 0 runs setup calls,
        /// step 1 steers, and other steps go straight to the tail at L30.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TT_005_TT_002_UpdateServantDefault(CpuContext c, IMemory m) {
            PSMemory _mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            _mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            c.A1 = 0u;
            c.V0 = 0x80040000u;
            c.V0 = _mem.ReadU32(c.V0 - 14220u);
            c.A3 = 0x80180000u - 27920u;
            _mem.WriteU32(c.SP + 20u, c.RA);
            c.A2 = 0u;
            c.RA = 0x801749D0u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80180000u;
            c.V0 = _mem.ReadU32(c.V0 - 27860u);
            if(c.V0 != 0) {
                c.V0 = 0x80070000u;
                c.V0 = _mem.ReadU16(c.V0 + 13308u);
                c.V0 = c.V0 - 2u;
                _mem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = _mem.ReadU16(c.S0 + 36u);
                c.At = 0x80180000u;
                _mem.WriteU32(c.At - 27924u, c.V0);
            }
            c.V0 = 0x80040000u;
            c.V0 = _mem.ReadU16(c.V0 - 14584u);
            c.V0 = c.V0 & 0x20u;
            // With bit 0x20 set the target is fixed with Y = 0xA0. X depends on func_80179268: a
            // result of 0 gives 0x40 and 1 gives 0xC0. A result of 2 gives 0x40 when the signed
            // halfword at offset 2 is at most 0x80, so 100 gives 0x40, and 0xC0 otherwise. Any
            // other result leaves X unchanged.
            if(c.V0 != 0) {
                c.V0 = 0xFFFFFFE8u;
                c.RA = 0x80174A24u;
                func_80179268(c, m);
                c.V1 = c.V0;
                if(c.V1 == 1) {
                    c.V0 = 0xC0u;
                    c.At = 0x80180000u;
                    _mem.WriteU32(c.At - 27856u, c.V0);
                } else if(c.V1 == 2) {
                    c.V0 = (uint)(short)_mem.ReadU16(c.S0 + 2u);
                    c.V0 = (int)c.V0 < 0x81 ? 1u : 0u;
                    c.V1 = c.V0 != 0 ? 0x40u : 0xC0u;
                    c.At = 0x80180000u;
                    _mem.WriteU32(c.At - 27856u, c.V1);
                } else if(c.V1 == 0) {
                    c.V0 = 0x40u;
                    c.At = 0x80180000u;
                    _mem.WriteU32(c.At - 27856u, c.V0);
                }
                c.V0 = 0xA0u;
                c.At = 0x80180000u;
                _mem.WriteU32(c.At - 27852u, c.V0);
                goto L18;
            }
            // The halfword at -27828 holds -24, or 24 when +13292 is nonzero. Base X at -27848 is
            // that value plus the signed halfword at +13274. Base Y at -27844 is the signed
            // halfword at +13278 minus 32. The scale at -27832 comes from offset 136.
            c.V0 = 0xFFFFFFE8u;
            c.V1 = 0x80070000u;
            c.V1 = _mem.ReadU16(c.V1 + 13292u);
            c.At = 0x80180000u;
            _mem.WriteU16(c.At - 27828u, (ushort)c.V0);
            c.V0 = 0x18u;
            if(c.V1 != 0) {
                c.At = 0x80180000u;
                _mem.WriteU16(c.At - 27828u, (ushort)c.V0);
            }
            c.A0 = _mem.ReadU16(c.S0 + 132u);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)_mem.ReadU16(c.V0 + 13274u);
            c.V1 = 0x80180000u;
            c.V1 = (uint)(short)_mem.ReadU16(c.V1 - 27828u);
            // Offset 132 is the angle. Its old signed value goes to -27840, and A0 gets half of
            // it. Adding the sign bit before the shift rounds toward zero, so -33 halves to -16.
            // The field itself steps by 16 and wraps with & 0xFFF.
            c.A0 = c.A0 << 16;
            c.A1 = (uint)((int)c.A0 >> 16);
            c.A0 = c.A0 >> 31;
            c.A0 = c.A1 + c.A0;
            c.V0 = c.V0 + c.V1;
            c.At = 0x80180000u;
            _mem.WriteU32(c.At - 27848u, c.V0);
            c.V0 = 0x80070000u;
            c.V0 = (uint)(short)_mem.ReadU16(c.V0 + 13278u);
            c.V1 = _mem.ReadU16(c.S0 + 132u);
            c.At = 0x80180000u;
            _mem.WriteU32(c.At - 27840u, c.A1);
            c.V0 = c.V0 - 32u;
            c.V1 = c.V1 + 16u;
            c.At = 0x80180000u;
            _mem.WriteU32(c.At - 27844u, c.V0);
            c.V0 = (uint)(short)_mem.ReadU16(c.S0 + 136u);
            c.V1 = c.V1 & 0xFFFu;
            _mem.WriteU16(c.S0 + 132u, (ushort)c.V1);
            c.At = 0x80180000u;
            _mem.WriteU32(c.At - 27832u, c.V0);
            c.A0 = (uint)((int)c.A0 >> 1);
            c.RA = 0x80174B48u;
            SoTN_main.rcos(c, m);
            c.V1 = 0x80180000u;
            c.V1 = _mem.ReadU32(c.V1 - 27832u);
            // Target X = base X + (rcos(angle / 2) × scale) >> 12. Target Y = base Y -
            // (rsin(angle) × scale / 2) >> 12, with the scale halved toward zero. Only LO is kept.
            // With a scale of 64, X swings up to 64 either side and Y up to 32. Since X uses half
            // the angle, X completes one cycle for every two of Y.
            long multTemp = (int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)multTemp;
            c.HI = (uint)(multTemp >> 32);
            c.A0 = 0x80180000u;
            c.A0 = _mem.ReadU32(c.A0 - 27840u);
            c.V1 = 0x80180000u;
            c.V1 = _mem.ReadU32(c.V1 - 27848u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + c.V1;
            c.At = 0x80180000u;
            _mem.WriteU32(c.At - 27856u, c.V0);
            c.RA = 0x80174B84u;
            SoTN_main.rsin(c, m);
            c.V1 = 0x80180000u;
            c.V1 = _mem.ReadU32(c.V1 - 27832u);
            c.A0 = c.V1 >> 31;
            c.V1 = c.V1 + c.A0;
            c.V1 = (uint)((int)c.V1 >> 1);
            multTemp = (int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)multTemp;
            c.HI = (uint)(multTemp >> 32);
            c.V1 = 0x80180000u;
            c.V1 = _mem.ReadU32(c.V1 - 27844u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 - c.V0;
            c.At = 0x80180000u;
            _mem.WriteU32(c.At - 27852u, c.V1);
            L18:
            c.V1 = _mem.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if(c.V1 != 0) {
                c.A0 = c.S0;
                if(c.V1 == c.V0) {
                    goto L21;
                }
                goto L30;
            }
            c.A0 = c.S0;
            c.RA = 0x80174BE4u;
            TT_005_ExecuteAbilityInitialize_tt_002(c, m);
            c.A0 = c.S0;
            c.A1 = 0xEu;
            _mem.WriteU16(c.S0 + 128u, (ushort)0);
            c.RA = 0x80174BF4u;
            func_801739A0(c, m);
            c.V0 = 0x80090000u;
            c.V0 = _mem.ReadU32(c.V0 + 31648u);
            c.At = 0x80180000u;
            _mem.WriteU16(c.At - 27872u, (ushort)0);
            c.At = 0x80180000u;
            _mem.WriteU16(c.At - 27868u, (ushort)0);
            _mem.WriteU16(c.S0 + 160u, (ushort)0);
            c.At = 0x80180000u;
            _mem.WriteU32(c.At - 27876u, c.V0);
            c.A0 = c.S0;
            goto L30;
            // Both -27840 and -27832 are reused here. The signed result of func_80178934 on the
            // target goes to -27840. func_80178978 then combines it with offsets 134 and 138, and
            // its signed result becomes offset 134 and -27836. The result of func_801789EC selects
            // the band.
            L21:
            c.A1 = 0x80180000u;
            c.A1 = (uint)(short)_mem.ReadU16(c.A1 - 27856u);
            c.A2 = 0x80180000u;
            c.A2 = (uint)(short)_mem.ReadU16(c.A2 - 27852u);
            c.A0 = c.S0;
            c.RA = 0x80174C38u;
            func_80178934(c, m);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.At = 0x80180000u;
            _mem.WriteU32(c.At - 27840u, c.V0);
            c.A0 = 0x80180000u;
            c.A0 = (uint)(short)_mem.ReadU16(c.A0 - 27840u);
            c.A1 = (uint)(short)_mem.ReadU16(c.S0 + 134u);
            c.A2 = (uint)(short)_mem.ReadU16(c.S0 + 138u);
            c.RA = 0x80174C60u;
            func_80178978(c, m);
            c.V0 = c.V0 << 16;
            c.A1 = 0x80180000u;
            c.A1 = _mem.ReadU32(c.A1 - 27856u);
            c.A2 = 0x80180000u;
            c.A2 = _mem.ReadU32(c.A2 - 27852u);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.At = 0x80180000u;
            _mem.WriteU32(c.At - 27836u, c.V0);
            c.V0 = 0x80180000u;
            c.V0 = _mem.ReadU16(c.V0 - 27836u);
            c.A0 = c.S0;
            _mem.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.RA = 0x80174C94u;
            func_801789EC(c, m);
            // The bands are compared signed. Under 40, the velocity is (rcos, -rsin) of -27836
            // shifted left 3; under 60 the shift is 4, under 100 it is 5 and under 256 it is 6.
            // Offset 138 gets 0x20, 0x40, 0x60 or 0x80 for the next func_80178978 call. For
            // example, 4096 << 3 gives 0x8000, half a unit in the upper halfword.
            c.V1 = c.V0;
            c.V0 = (int)c.V1 < 0x28 ? 1u : 0u;
            c.At = 0x80180000u;
            _mem.WriteU32(c.At - 27832u, c.V1);
            if(c.V0 != 0) {
                c.A0 = 0x80180000u;
                c.A0 = _mem.ReadU32(c.A0 - 27836u);
                c.RA = 0x80174CBCu;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 3;
                c.A0 = 0x80180000u;
                c.A0 = _mem.ReadU32(c.A0 - 27836u);
                c.V0 = 0u - c.V0;
                _mem.WriteU32(c.S0 + 12u, c.V0);
                c.RA = 0x80174CD4u;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 3;
                _mem.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = 0x20u;
                _mem.WriteU16(c.S0 + 138u, (ushort)c.V0);
                goto L20;
            }
            c.V0 = (int)c.V1 < 0x3C ? 1u : 0u;
            if(c.V0 != 0) {
                c.A0 = 0x80180000u;
                c.A0 = _mem.ReadU32(c.A0 - 27836u);
                c.RA = 0x80174D00u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 4;
                c.A0 = 0x80180000u;
                c.A0 = _mem.ReadU32(c.A0 - 27836u);
                c.V0 = 0u - c.V0;
                _mem.WriteU32(c.S0 + 12u, c.V0);
                c.RA = 0x80174D18u;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 4;
                _mem.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = 0x40u;
                _mem.WriteU16(c.S0 + 138u, (ushort)c.V0);
                goto L20;
            }
            c.V0 = (int)c.V1 < 0x64 ? 1u : 0u;
            if(c.V0 != 0) {
                c.A0 = 0x80180000u;
                c.A0 = _mem.ReadU32(c.A0 - 27836u);
                c.RA = 0x80174D44u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 5;
                c.A0 = 0x80180000u;
                c.A0 = _mem.ReadU32(c.A0 - 27836u);
                c.V0 = 0u - c.V0;
                _mem.WriteU32(c.S0 + 12u, c.V0);
                c.RA = 0x80174D5Cu;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 5;
                _mem.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = 0x60u;
                _mem.WriteU16(c.S0 + 138u, (ushort)c.V0);
                goto L20;
            }
            c.V0 = (int)c.V1 < 0x100 ? 1u : 0u;
            if(c.V0 != 0) {
                c.A0 = 0x80180000u;
                c.A0 = _mem.ReadU32(c.A0 - 27836u);
                c.RA = 0x80174D88u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 6;
                c.A0 = 0x80180000u;
                c.A0 = _mem.ReadU32(c.A0 - 27836u);
                c.V0 = 0u - c.V0;
                _mem.WriteU32(c.S0 + 12u, c.V0);
                c.RA = 0x80174DA0u;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 6;
                _mem.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = 0x80u;
                _mem.WriteU16(c.S0 + 138u, (ushort)c.V0);
                goto L20;
            }
            // At 256 or more, each velocity is the gap from the signed halfword at offset 2 or 6
            // to the target, shifted left 14. In upper halfwords that covers a quarter of the gap
            // per update: a gap of 100 gives 0x190000, which is 25.
            c.V0 = 0x80u;
            c.A0 = (uint)(short)_mem.ReadU16(c.S0 + 2u);
            c.V1 = 0x80180000u;
            c.V1 = _mem.ReadU32(c.V1 - 27856u);
            _mem.WriteU16(c.S0 + 138u, (ushort)c.V0);
            c.V0 = 0x80180000u;
            c.V0 = _mem.ReadU32(c.V0 - 27852u);
            c.V1 = c.V1 - c.A0;
            c.A0 = (uint)(short)_mem.ReadU16(c.S0 + 6u);
            c.V1 = c.V1 << 14;
            _mem.WriteU32(c.S0 + 8u, c.V1);
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 << 14;
            _mem.WriteU32(c.S0 + 12u, c.V0);
            // Offsets 0 and 4 gain the velocity words at 8 and 12 after the frame is picked.
            L20:
            c.A0 = c.S0;
            c.RA = 0x80174DF0u;
            TT_005_SelectAnimationFrame(c, m);
            c.V0 = _mem.ReadU32(c.S0);
            c.V1 = _mem.ReadU32(c.S0 + 8u);
            c.V0 = c.V0 + c.V1;
            _mem.WriteU32(c.S0, c.V0);
            c.V0 = _mem.ReadU32(c.S0 + 4u);
            c.V1 = _mem.ReadU32(c.S0 + 12u);
            c.A0 = 0x80040000u;
            c.A0 = _mem.ReadU32(c.A0 - 14588u);
            c.V0 = c.V0 + c.V1;
            _mem.WriteU32(c.S0 + 4u, c.V0);
            // Offset 160 counts consecutive updates in which four things hold: -14588 is zero,
            // func_801790A4(1) returns zero, func_801791BC returns zero, and bit 0x20 is clear.
            // Any miss resets it to 0.
            if(c.A0 == 0) {
                c.A0 = 1u;
                c.RA = 0x80174E28u;
                func_801790A4(c, m);
                if(c.V0 == 0) {
                    c.RA = 0x80174E38u;
                    func_801791BC(c, m);
                    if(c.V0 == 0) {
                        c.V0 = 0x80040000u;
                        c.V0 = _mem.ReadU16(c.V0 - 14584u);
                        c.V0 = c.V0 & 0x20u;
                        if(c.V0 == 0) {
                            c.V0 = _mem.ReadU16(c.S0 + 160u);
                            c.V0 = c.V0 + 1u;
                            _mem.WriteU16(c.S0 + 160u, (ushort)c.V0);
                            goto L34;
                        }
                    }
                }
            }
            _mem.WriteU16(c.S0 + 160u, (ushort)0);
            L34:
            c.V0 = (uint)(short)_mem.ReadU16(c.S0 + 160u);
            c.V0 = (int)c.V0 < 0x709 ? 1u : 0u;
            if(c.V0 == 0) {
                c.V0 = 0xDAu;
                _mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                _mem.WriteU16(c.S0 + 44u, (ushort)0);
                goto L22;
            }
            c.V0 = 0x80180000u;
            c.V0 = _mem.ReadU32(c.V0 - 27864u);
            c.V0 = (int)c.V0 < 2 ? 1u : 0u;
            c.A0 = c.S0;
            if(c.V0 == 0) {
                c.V1 = 0x80180000u;
                c.V1 = _mem.ReadU16(c.V1 - 27864u);
                c.V0 = 0xDBu;
                _mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                _mem.WriteU16(c.S0 + 44u, (ushort)0);
                c.V1 = c.V1 - 2u;
                _mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
            }
            // func_80178C14 runs here with A1 = 0, where the init routine used 1.
            // TT_005_CheckForValidAbility runs only while -14588 is zero. A0 is reloaded from S0
            // before each call.
            L30:
            c.A1 = 0u;
            c.RA = 0x80174ECCu;
            func_80178C14(c, m);
            c.V0 = 0x80040000u;
            c.V0 = _mem.ReadU32(c.V0 - 14588u);
            if(c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x80174EE8u;
                TT_005_CheckForValidAbility(c, m);
            }
            c.A0 = c.S0;
            c.RA = 0x80174EF0u;
            func_801739D4(c, m);
            c.A0 = c.S0;
            c.A2 = 0x80170000u + 11060u;
            c.A1 = 0u;
            c.RA = 0x80174F04u;
            func_80178668(c, m);
            L22:
            c.RA = _mem.ReadU32(c.SP + 20u);
            c.S0 = _mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }
    }
}
