/*
 * Updates entity records: each method takes inputs in CpuContext registers such as A0 and A1,
 * returns any result in V0, and reads and writes memory through PSMemory, mostly at fixed
 * addresses. Entity records keep words at +0/+4 that are advanced by the words at +8/+12, and a
 * step value at +44. The four non-empty func_ptr routines branch on that step value, three of them
 * through address tables in memory. Calls into this class and SoTN_main are direct; other helpers
 * are reached by loading a function address from memory and passing it to Dispatcher.Call with RA
 * preset. Many methods also branch on the selector word at 2149056512 - 22916.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Holds only static methods and no fields, so all state passes through the CpuContext
    /// registers and memory. Most methods that use S registers or make calls save those registers
    /// and RA in a frame below SP and restore them on the way out.
    /// </summary>
    public static class SoTN_w0_030
    {
        /// <summary>
        /// Clears the entity record whose address arrives in A0. When bit 8388608 of the flags word
        /// at +52 is set, it first calls the function address stored at 2147745792 - 14412 with A0
        /// set to the record's word at +100. It then writes zero to 47 words (188 bytes) from the
        /// record start, which matches the 188-byte stride func_ptr_80170004 uses to walk records
        /// at 2147942400 + 16468. The flag value 142606336, stored by two routines here, includes
        /// that bit; 134217728, 135266304 and 393216 do not.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w0_030(CpuContext c, IMemory m) {
            // The cast gives the typed ReadU8/16/32 and WriteU8/16/32 accessors used below. It
            // throws InvalidCastException if m is some other IMemory, and every method here that
            // touches memory opens the same way.
            var ps = (PSMemory)m;
            // Reserves 24 bytes. S0 goes to SP+16 because it carries the record address across the
            // indirect call, and RA goes to SP+20 because the call sequence overwrites it.
            c.SP = c.SP - 24;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20, c.RA);
            // Only bit 8388608 of +52 matters here; with it clear the call is skipped and clearing
            // starts at once.
            c.V0 = ps.ReadU32(c.S0 + 52);
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0) goto L0;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14412);
            // The record's +100 word is the only argument. Other routines store there the
            // sign-extended 16-bit result of the call through 2147745792 - 14408, and -1 means
            // that call gave nothing.
            c.A0 = ps.ReadU32(c.S0 + 100);
            c.RA = 2149033748u;
            Dispatcher.Call(c, m, c.V0);
            L0: ;
            // V1 counts 0 to 46, and the loop stops once it reaches A1 = 47, so the words at S0,
            // S0+4, up to S0+184 are zeroed. The step value at +44 and the word at +100 end up 0
            // as well.
            c.A0 = c.S0;
            c.A1 = 47;
            c.V1 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                ps.WriteU32(c.A0, 0u);
                c.V1 = c.V1 + 1;
                c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0) break;
                c.A0 = c.A0 + 4;
            }
            c.A0 = c.A0 + 4;
            c.RA = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Copies one 384-halfword block into a buffer and then passes that buffer to
        /// SoTN_main.LoadImage. A0 picks the source pointer from a word table at 2149056512 -
        /// 22924. The selector word picks which 768-byte slot of the buffer at 2147942400 - 4660
        /// receives the copy. A zero source pointer skips both the copy and the LoadImage call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w0_030(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.SP = c.SP - 32;
            c.V1 = 2149056512u;
            c.V1 = ps.ReadU32(c.V1 - 22916);
            // A0 is a table index; shifting it by 2 scales it to 4-byte entries, so A0 = 3 reads
            // the word 12 bytes into the table.
            c.A0 = c.A0 << 2;
            ps.WriteU32(c.SP + 24, c.RA);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.A1 = ps.ReadU32(c.At - 22924);
            // V0 = ((sel << 1) + sel) << 8 = sel * 768. Selector 0 gives the buffer start and
            // selector 1 gives +768, exactly past the 384 halfwords a selector-0 copy fills, so
            // the two slots never overlap.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 8;
            c.V1 = 2147942400u;
            c.V1 = c.V1 - 4660;
            c.V1 = c.V0 + c.V1;
            // A null source leaves the buffer alone and skips the image call; only the frame is
            // popped.
            if (c.A1 == 0) goto L0;

            c.A0 = 0;
            // Copies 384 halfwords. A0 counts up after each store and the loop exits once it is no
            // longer below 384; A1 and V1 each advance two bytes per pass.
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.A1);
                c.A1 = c.A1 + 2;
                c.A0 = c.A0 + 1;
                ps.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = (uint)((int)c.A0 < 384 ? 1 : 0);
                if (c.V0 == 0) break;
                c.V1 = c.V1 + 2;
            }
            c.V1 = c.V1 + 2;

            // Builds four halfwords on the stack (0 at SP+16, 241 at SP+18, 256 at SP+20 and 3 at
            // SP+22) and passes their address in A0. A1 is the buffer base, not the slot just
            // written, so the call gets the same buffer start for either selector.
            c.V0 = 256;
            ps.WriteU16(c.SP + 20, (ushort)c.V0);
            c.V0 = 3;
            ps.WriteU16(c.SP + 22, (ushort)c.V0);
            c.V0 = 241;
            c.A0 = c.SP + 16;
            c.A1 = 2147942400u;
            c.A1 = c.A1 - 4660;
            ps.WriteU16(c.SP + 16, (ushort)0);
            ps.WriteU16(c.SP + 18, (ushort)c.V0);
            c.RA = 2149033936u;
            SoTN_main.LoadImage(c, m);

            L0: ;
            c.RA = ps.ReadU32(c.SP + 24);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Forwards to SetSpriteBank1_w0_030 with the registers untouched, so A0 lands in whichever
        /// slot that method chooses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8017A7DC_w0_030(CpuContext c, IMemory m) {
            SetSpriteBank1_w0_030(c, m);
        }

        /// <summary>
        /// Stores A0 into a word of the record whose address is held at 2147745792 - 14456. The
        /// offset is 64 when the selector word is zero and 64 + 8 = 72 otherwise. Together with
        /// SetSpriteBank2_w0_030, which uses 68 and 76, each selector value gets its own pair of
        /// slots.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w0_030(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.V1 = 2147745792u;
            c.V1 = ps.ReadU32(c.V1 - 14456);
            c.V0 = 2149056512u;
            c.V0 = ps.ReadU32(c.V0 - 22916);
            if (c.V0 != 0) goto L_NZ;
            c.V1 = c.V1 + 64;
            goto STORE;
            L_NZ: ;
            c.V1 = c.V1 + 64;
            c.V1 = c.V1 + 8;
            STORE: ;
            ps.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Works like SetSpriteBank1_w0_030 but for the second slot of each pair: A0 goes to +68
        /// for selector 0 and to +76 otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w0_030(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.V1 = 2147745792u;
            c.V1 = ps.ReadU32(c.V1 - 14456);
            c.V0 = 2149056512u;
            c.V0 = ps.ReadU32(c.V0 - 22916);
            if (c.V0 != 0) goto L_NZ;
            c.V1 = c.V1 + 68;
            goto STORE;
            L_NZ: ;
            c.V1 = c.V1 + 68;
            c.V1 = c.V1 + 8;
            STORE: ;
            ps.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// For a positive A0, moves the word at +8 of the record pointed to by 2147942400 - 15432
        /// toward zero without letting it cross zero. A non-negative value has A0 subtracted and is
        /// set to 0 if it goes negative. A negative value has A0 added and is set to 0 if it goes
        /// positive. The unclamped result is stored first, so a clamp writes the word a second
        /// time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateX_w0_030(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432);
            c.V0 = ps.ReadU32(c.V1 + 8);
            // Worked cases: 5 with A0 = 8 becomes -3 and is then stored as 0; -5 with A0 = 2
            // becomes -3 and stays.
            if ((int)c.V0 < 0) goto L_neg;
            c.V0 = c.V0 - c.A0;
            ps.WriteU32(c.V1 + 8, c.V0);
            if ((int)c.V0 >= 0) goto exit;
            ps.WriteU32(c.V1 + 8, 0);
            goto exit;
            L_neg: ;
            c.V0 = c.V0 + c.A0;
            ps.WriteU32(c.V1 + 8, c.V0);
            if ((int)c.V0 <= 0) goto exit;
            ps.WriteU32(c.V1 + 8, 0);
            exit: ;
        }

        /// <summary>
        /// Applies the same toward-zero step as DecelerateX_w0_030, this time to the word at +12 of
        /// the same record. A zero value takes the non-negative branch, so any positive A0 leaves
        /// it at 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateY_w0_030(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32(c.V1 - 15432);
            c.V0 = ps.ReadU32(c.V1 + 12);
            if ((int)c.V0 < 0) goto L_neg;
            c.V0 = c.V0 - c.A0;
            ps.WriteU32(c.V1 + 12, c.V0);
            if ((int)c.V0 >= 0) goto exit;
            ps.WriteU32(c.V1 + 12, 0);
            goto exit;
            L_neg: ;
            c.V0 = c.V0 + c.A0;
            ps.WriteU32(c.V1 + 12, c.V0);
            if ((int)c.V0 <= 0) goto exit;
            ps.WriteU32(c.V1 + 12, 0);
            exit: ;
        }

        /// <summary>
        /// Writes A0 to the word at +8 of the record pointed to by 2147942400 - 15432, negated when
        /// that record's halfword at +20 equals 1. With A0 = 98304 and +20 = 1 the stored word is
        /// -98304; any other +20 value, including 0, keeps the sign.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w0_030(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.A1 = 2147942400u;
            c.A1 = ps.ReadU32(c.A1 - 15432);
            c.V1 = ps.ReadU16(c.A1 + 20);
            c.V0 = 1;
            if (c.V1 != c.V0) goto L_use_param;
            c.A0 = 0 - c.A0;
            L_use_param: ;
            ps.WriteU32(c.A1 + 8, c.A0);
        }

        /// <summary>
        /// Passes a stack block at SP+16 to the function address read from 2147745792 - 14384, then
        /// copies fields from that block into the entity in A0 according to the mode in A1. Modes 0
        /// and 1 copy seven fields and call the function at 2147745792 - 14332 with the entity.
        /// Mode 2 copies only the value for +64. Negative modes and modes above 2 copy nothing.
        /// After any path, a +60 value of 4 forces +64 to 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w0_030(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.SP = c.SP - 88;
            ps.WriteU32(c.SP + 72, c.S0);
            c.S0 = c.A0;
            c.A0 = 2149056512u;
            c.A0 = ps.ReadU32(c.A0 - 22916);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14384);
            ps.WriteU32(c.SP + 76, c.S1);
            c.S1 = c.A1;
            ps.WriteU32(c.SP + 80, c.RA);
            // The callee gets the selector word in A0, the block address in A1 and the entity's
            // sign-extended +174 halfword in A2. S0 and S1 were saved first because the entity and
            // the mode must survive the call.
            c.A2 = (uint)(short)ps.ReadU16(c.S0 + 174);
            c.A1 = c.SP + 16;
            c.RA = 2149034268u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The mode is compared as a signed number, so a negative A1 skips to L1 and only the
            // +60 check runs.
            if ((int)c.S1 >= 0) goto L0;
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            goto L1;
            L0: ;
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            // Modes 0 and 1 fall through to the seven-field copy, mode 2 jumps to L0_else, and 3
            // or more skips to L1.
            if (c.V0 != 0) {
                c.V0 = 2u;
            } else {
                c.V0 = 2u;
                if (c.S1 != c.V0) goto L1;
                goto L0_else;
            }
            // Block to entity: +24→+64, +28→+66, +56→+60, byte +42→+73, +54→+88, +58→+106 and
            // +64→+50. The call through 2147745792 - 14332 comes after these writes; the other
            // routines here also set these same fields before making that call.
            c.V0 = ps.ReadU16(c.SP + 24);
            ps.WriteU16(c.S0 + 64, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.SP + 28);
            ps.WriteU16(c.S0 + 66, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.SP + 56);
            ps.WriteU16(c.S0 + 60, (ushort)c.V0);
            c.V0 = ps.ReadU8(c.SP + 42);
            ps.WriteU8(c.S0 + 73, (byte)c.V0);
            c.V0 = ps.ReadU16(c.SP + 54);
            ps.WriteU16(c.S0 + 88, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.SP + 58);
            ps.WriteU16(c.S0 + 106, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.SP + 64);
            ps.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14332);
            c.A0 = c.S0;
            c.RA = 2149034404u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            goto L1;
            L0_else: ;
            c.V0 = ps.ReadU16(c.SP + 24);
            ps.WriteU16(c.S0 + 64, (ushort)c.V0);
            L1: ;
            // Whichever path was taken, a +60 value of 4 overwrites +64 with 255, even for modes
            // that copied nothing.
            c.V1 = ps.ReadU16(c.S0 + 60);
            c.V0 = 4u;
            if (c.V1 != c.V0) {
                c.V0 = 255u;
            } else {
                c.V0 = 255u;
                ps.WriteU16(c.S0 + 64, (ushort)c.V0);
            }
            c.RA = ps.ReadU32(c.SP + 80);
            c.S1 = ps.ReadU32(c.SP + 76);
            c.S0 = ps.ReadU32(c.SP + 72);
            c.SP = c.SP + 88;
        }

        /// <summary>
        /// Keeps the entity in A0 tied to the record at 2147942400 + 13272. Each call copies that
        /// record's +0, +4 and +20 onto the entity and looks up a 16-byte entry chosen by the
        /// entity's +48. The entity is destroyed in three cases: the record's byte at +172 falls
        /// outside [entry+12, entry+12+7), the halfword at 2147942400 + 12134 is 0, or the call
        /// through -14316 returns a negative value. The first call also sets up drawing fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w0_030(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            // 13272, 13276 and 13292 are offsets 0, 4 and 20 of one record, so the entity takes
            // that record's two words and its +20 halfword unchanged.
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 + 13272);
            c.SP = c.SP - 32;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 24, c.RA);
            ps.WriteU32(c.SP + 20, c.S1);
            ps.WriteU32(c.S0, c.V0);
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 + 13276);
            ps.WriteU32(c.S0 + 4, c.V0);
            c.V0 = ps.ReadU16(c.S0 + 48);
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU16(c.V1 + 13292);
            // (h >> 4) & 2032 equals ((h >> 8) & 127) * 16, so bits 8 to 14 of the +48 halfword
            // pick one of 128 sixteen-byte entries at 2149056512 - 23068. For example, h = 768
            // gives 48, the fourth entry. func_ptr_8017000C_w0_030 reads the same seven bits with
            // (h >> 8) & 127.
            c.V0 = c.V0 >> 4;
            c.V0 = c.V0 & 2032u;
            ps.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V1 = 2149056512u;
            c.V1 = c.V1 - 23068;
            c.S1 = c.V0 + c.V1;
            c.A0 = 2147942400u;
            c.A0 = ps.ReadU8(c.A0 + 13444);
            c.V1 = ps.ReadU8(c.S1 + 12);
            // The entity survives only while the record's byte +172 is at least the entry's byte
            // +12 and below that byte plus 7. With entry+12 = 20, the values 20 to 26 pass, while
            // 19 or 27 go to L0 and DestroyEntity. One test is unsigned and one signed, but both
            // operands are bytes, so they agree.
            c.V0 = (uint)(c.A0 < c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = c.V1 + 7;
                goto L0;
            }
            c.V0 = c.V1 + 7;
            c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0) goto L0;
            // A zero halfword at 2147942400 + 12134 also destroys the entity, even when the window
            // check passed.
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU16(c.V0 + 12134);
            if (c.V0 == 0) goto L0;
            // This setup runs while +44 is 0 and ends by incrementing it, so later calls skip
            // straight to the per-call copies.
            c.V0 = ps.ReadU16(c.S0 + 44);
            if (c.V0 != 0) {
                c.V0 = 10u;
            } else {
                // First-call values are +84 = 10, +22 = 272 and +90 = 100, changed to 296 and 102
                // when the selector word is non-zero. The entry's +8 halfword is then added to
                // +22.
                c.V0 = 10u;
                c.V1 = 2149056512u;
                c.V1 = ps.ReadU32(c.V1 - 22916);
                ps.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 272u;
                ps.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 100u;
                if (c.V1 == 0) {
                    ps.WriteU16(c.S0 + 90, (ushort)c.V0);
                } else {
                    ps.WriteU16(c.S0 + 90, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S0 + 22);
                    c.V1 = ps.ReadU16(c.S0 + 90);
                    c.V0 = c.V0 + 24;
                    c.V1 = c.V1 + 2;
                    ps.WriteU16(c.S0 + 22, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 90, (ushort)c.V1);
                }
                c.A0 = c.S0;
                c.A1 = 0;
                c.V1 = ps.ReadU16(c.S0 + 22);
                c.A2 = ps.ReadU16(c.S1 + 8);
                // Sets flags +52 to 393216, byte +24 to 112 and +36 to the record's +36 (at 13308)
                // minus 2. It then calls the fixed address 2149034216 with A0 = entity, A1 = 0 and
                // A2 = the entry's +8 halfword.
                c.V0 = 393216u;
                ps.WriteU32(c.S0 + 52, c.V0);
                c.V1 = c.V1 + c.A2;
                ps.WriteU16(c.S0 + 22, (ushort)c.V1);
                c.V0 = 2147942400u;
                c.V0 = ps.ReadU16(c.V0 + 13308);
                c.V1 = 112u;
                ps.WriteU8(c.S0 + 24, (byte)c.V1);
                c.V0 = c.V0 - 2;
                ps.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.RA = 2149034744u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149034216u);
                c.V0 = ps.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
            // Byte +172 becomes the record's +172 minus the entry's +12, the position inside the
            // 7-value window, so it is 0 to 6 for any entity that passed the window test.
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU8(c.V0 + 13444);
            c.V1 = ps.ReadU8(c.S1 + 12);
            c.V0 = c.V0 - c.V1;
            ps.WriteU8(c.S0 + 172, (byte)c.V0);
            // When the record's signed +82 is 1 and its +80 equals the entry's byte +13, the
            // function at 2147745792 - 14372 is called with the entry's +10 halfword. Other code
            // here passes that same function constants such as 1575 and 1620.
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 13354);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V1 = 2147942400u;
                c.V1 = ps.ReadU16(c.V1 + 13352);
                c.V0 = ps.ReadU8(c.S1 + 13);
                if (c.V1 == c.V0) {
                    c.A0 = ps.ReadU16(c.S1 + 10);
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 14372);
                    c.RA = 2149034852u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                }
            }
            // The function at 2147745792 - 14316 receives the entry's words at +4 and +0. A
            // negative result destroys the entity. Any other result copies the record's byte +25
            // and halfwords +28 and +34 onto the same entity offsets (13297, 13300 and 13306 are
            // record offsets 25, 28 and 34).
            c.A0 = ps.ReadU32(c.S1 + 4);
            c.A1 = ps.ReadU32(c.S1);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14316);
            c.RA = 2149034880u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            if ((int)c.V0 >= 0) goto L1;
            L0: ;
            c.A0 = c.S0;
            c.RA = 2149034896u;
            DestroyEntity_w0_030(c, m);
            goto L2;
            L1: ;
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU8(c.V0 + 13297);
            ps.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU16(c.V0 + 13300);
            ps.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU16(c.V0 + 13306);
            ps.WriteU16(c.S0 + 34, (ushort)c.V0);
            L2: ;
            c.RA = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Drives a multi-step effect from +44 through the address table at 2149056512 - 22912; any
        /// step of 5 or more only redraws. One handler allocates a chain of 52-byte drawing
        /// records, starts the entity moving and schedules 8 calls of motion. The next handler
        /// integrates motion and, when its countdown ends, probes 15 columns around a stored point
        /// and makes up to +144 spawn attempts on free columns. Later handlers rebuild a ten-entry
        /// angle table, grow and fade values, and shrink +126 until the entity is destroyed. L13
        /// redraws the chain on every path that does not destroy the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w0_030(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.V0 = 2149056512u;
            c.V0 = ps.ReadU32(c.V0 - 22916);

            // The 248-byte frame holds several areas. Saved registers sit at SP+208 to SP+244, a
            // probe result block at SP+16, and the flag word at SP+184. Three 15-entry column
            // arrays follow: flag words at SP+56, x halfwords at SP+120 and y halfwords at SP+152.
            c.SP = c.SP - 248;
            ps.WriteU32(c.SP + 216, c.S2);
            c.S2 = c.A0;
            ps.WriteU32(c.SP + 220, c.S3);
            c.S3 = 0;
            ps.WriteU32(c.SP + 224, c.S4);
            // S3 and S4 start at 0 and 272, or at 128 and 296 when the selector word is non-zero.
            // L0 uses them as a byte base and a halfword for the drawing records.
            c.S4 = 272;
            ps.WriteU32(c.SP + 244, c.RA);
            ps.WriteU32(c.SP + 240, c.FP);
            ps.WriteU32(c.SP + 236, c.S7);
            ps.WriteU32(c.SP + 232, c.S6);
            ps.WriteU32(c.SP + 228, c.S5);
            ps.WriteU32(c.SP + 212, c.S1);
            if (c.V0 == 0) {
                ps.WriteU32(c.SP + 208, c.S0);
            } else {
                ps.WriteU32(c.SP + 208, c.S0);
                c.S3 = 128;
                c.S4 = 296;
            }
            // SP+184 is cleared on every call and only the L9 handler sets it, so the final
            // segment in L13 is updated only on calls that run L9.
            ps.WriteU32(c.SP + 184, 0);

            // Clears 16 words from SP+116 down to SP+56, resetting the 15 column flags before any
            // handler reads them. S1 runs from 15 down to 0 while V0 drops 4 bytes per pass.
            c.S1 = 15;
            c.V0 = c.SP + 76;
            while (true) {
                Interrupts.Poll(c, m);
                ps.WriteU32(c.V0 + 40, 0);
                c.S1 = c.S1 - 1;
                if ((int)c.S1 < 0) break;
                c.V0 = c.V0 - 4;
            }
            c.V0 = c.V0 - 4;

            // Steps 0 to 4 load a handler address from the table and jump to the matching label.
            // An address not in the list is called through Dispatcher.Call, and the method returns
            // right after that call.
            c.V1 = ps.ReadU16(c.S2 + 44);
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L13;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At - 22912);
                uint b = c.V0;
                if (b <= 2149035648u) {
                    if (b == 2149035124u) goto L0;
                    if (b == 2149035648u) goto L1;
                } else {
                    if (b == 2149036840u) goto L8;
                    if (b == 2149036928u) goto L9;
                    if (b == 2149037112u) goto L11;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            }

            // L0 sets +144 to 6 when rand's low three bits are all zero (one value in eight) and
            // to 1 otherwise. That value later sets how many spawn rounds run.
            L0: ;
            c.RA = 2149035132u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                c.V0 = 6u;
            }
            ps.WriteU16(c.S2 + 144, (ushort)c.V0);

            // Calls the function at 2147745792 - 14408 with A0 = 4 and A1 = 11, and keeps the
            // sign-extended low 16 bits at +100. A result of -1 goes to L12, so DestroyEntity runs
            // before any drawing record is written.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14408);
            c.A1 = 11u;
            c.RA = 2149035176u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.V1 == c.V0) {
                ps.WriteU32(c.S2 + 100, c.V1);
                goto L12;
            }
            ps.WriteU32(c.S2 + 100, c.V1);

            // Computes 52 * index as ((i * 3) * 4 + i) * 4; index 2 gives byte 104, the third
            // record of the 52-byte array at 2148007936 + 28652. The same sum appears wherever
            // +100 is turned into a record address.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;

            // Head record bytes: +12 and +36 get 112; +24 and +48 get 127; +13 and +25 get S3 +
            // 56; +37 and +49 get S3 | 127. That gives 56 and 127 for selector 0, or 184 and 255
            // otherwise. Twelve bytes (+4 to +6, +16 to +18, +28 to +30, +40 to +42) get 128.
            // Halfwords: +14 = S4, +26 = 25, +50 = 119, and +38 = the halfword at 2147942400 +
            // 13308 plus 2.
            c.V1 = c.S3 | 127u;
            c.S1 = 0u;
            c.A3 = 112;
            c.A2 = 127;
            c.V0 = c.S3 + 56u;
            c.A1 = c.V0;
            c.T3 = 55;
            c.T2 = 25;
            c.V0 = 2147942400u;
            c.V0 = c.V0 + 13308u;
            c.T0 = c.V0;
            c.T1 = 351;
            c.V0 = 112;
            ps.WriteU8(c.S0 + 36, (byte)c.V0);
            ps.WriteU8(c.S0 + 12, (byte)c.V0);
            c.V0 = 127;
            ps.WriteU8(c.S0 + 48, (byte)c.V0);
            ps.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = c.A1;
            ps.WriteU8(c.S0 + 25, (byte)c.V0);
            ps.WriteU8(c.S0 + 13, (byte)c.V0);
            c.V0 = 128;
            ps.WriteU8(c.S0 + 40, (byte)c.V0);
            ps.WriteU8(c.S0 + 42, (byte)c.V0);
            ps.WriteU8(c.S0 + 41, (byte)c.V0);
            ps.WriteU8(c.S0 + 28, (byte)c.V0);
            ps.WriteU8(c.S0 + 30, (byte)c.V0);
            ps.WriteU8(c.S0 + 29, (byte)c.V0);
            ps.WriteU8(c.S0 + 16, (byte)c.V0);
            ps.WriteU8(c.S0 + 18, (byte)c.V0);
            ps.WriteU8(c.S0 + 17, (byte)c.V0);
            ps.WriteU8(c.S0 + 4, (byte)c.V0);
            ps.WriteU8(c.S0 + 6, (byte)c.V0);
            ps.WriteU8(c.S0 + 5, (byte)c.V0);
            c.V0 = 25;
            ps.WriteU8(c.S0 + 49, (byte)c.V1);
            ps.WriteU8(c.S0 + 37, (byte)c.V1);
            ps.WriteU16(c.S0 + 14, (ushort)c.S4);
            ps.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.T0);
            c.V1 = 119;
            ps.WriteU16(c.S0 + 50, (ushort)c.V1);
            c.V0 = c.V0 + 2;
            ps.WriteU16(c.S0 + 38, (ushort)c.V0);

            // Follows the link word at +0 to each of the next ten records. For S1 = 0 to 9 it
            // writes the byte pair S3 + 56 + 8*S1 and that value plus 7, so with selector 0 the
            // bands run from 56..63 up to 128..135, each touching the next. All ten share +50 =
            // 55, +26 = 25, +14 = 351, and +38 = the 13308 halfword plus 4.
            c.V1 = c.S1 << 3;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = c.V1 + 56;
                c.V1 = c.S3 + c.V1;
                c.A0 = c.S1 + 1;
                c.V0 = c.A0 << 3;
                c.V0 = c.A1 + c.V0;
                c.S0 = ps.ReadU32(c.S0);
                c.V0 = c.V0 - 1;
                ps.WriteU8(c.S0 + 36, (byte)c.A3);
                ps.WriteU8(c.S0 + 12, (byte)c.A3);
                ps.WriteU8(c.S0 + 48, (byte)c.A2);
                ps.WriteU8(c.S0 + 24, (byte)c.A2);
                ps.WriteU8(c.S0 + 25, (byte)c.V1);
                ps.WriteU8(c.S0 + 13, (byte)c.V1);
                ps.WriteU8(c.S0 + 49, (byte)c.V0);
                ps.WriteU8(c.S0 + 37, (byte)c.V0);
                ps.WriteU16(c.S0 + 50, (ushort)c.T3);
                ps.WriteU16(c.S0 + 26, (ushort)c.T2);
                c.V0 = ps.ReadU16(c.T0);
                c.S1 = c.A0;
                ps.WriteU16(c.S0 + 14, (ushort)c.T1);
                c.V0 = c.V0 + 4;
                ps.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 10 ? 1 : 0);
                if (c.V0 == 0) break;
                c.V1 = c.S1 << 3;
            }

            // Sets flags +52 to 142606336 (which includes the bit DestroyEntity_w0_030 tests) and
            // copies the record halfword at 2147942400 + 13292 to +20. It then calls
            // SetSpeedX_w0_030 with 98304; that routine writes to the record pointed to by
            // 2147942400 - 15432, negating the value when that record's +20 is 1.
            c.V1 = c.S1 << 3;
            c.A0 = 65536u;
            c.A0 = c.A0 | 32768u;
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU16(c.V1 + 13292);
            c.V0 = 142606336u;
            ps.WriteU32(c.S2 + 52, c.V0);
            ps.WriteU16(c.S2 + 20, (ushort)c.V1);
            c.RA = 2149035540u;
            SetSpeedX_w0_030(c, m);

            // 4294574080 | 57344 is -335872 as a signed word. It is stored at +12, which L1 adds
            // to +4 on each call.
            c.V0 = 4294574080u;
            c.V0 = c.V0 | 57344u;
            ps.WriteU32(c.S2 + 12, c.V0);
            c.V0 = 8;
            // +124 = 8 is the countdown L1 uses before probing; +128 and +130 restart at 0 and
            // grow in L1.
            ps.WriteU16(c.S2 + 124, (ushort)c.V0);
            ps.WriteU16(c.S2 + 130, (ushort)0);
            ps.WriteU16(c.S2 + 128, (ushort)0);
            c.RA = 2149035572u;
            // rand & 15 picks one of 16 bytes at 2149056512 - 23016 as the starting +146, which
            // the spawn rounds then advance modulo 6.
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 15u;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU8(c.At - 23016);
            ps.WriteU16(c.S2 + 146, (ushort)c.V0);
            // +148 and +150 copy the halfwords at record offsets 6 and 2 (13278 and 13274, minus
            // 13272). The column probes start from these values.
            c.V0 = 2147942400u;
            c.V0 = c.V0 + 13278u;
            c.V0 = ps.ReadU16(c.V0);
            ps.WriteU16(c.S2 + 148, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = c.V0 + 13274u;
            c.V0 = ps.ReadU16(c.V0);
            ps.WriteU16(c.S2 + 150, (ushort)c.V0);
            // Stores 4 into the halfword at 2147942400 + 12052 before +44 advances through L10.
            c.V0 = 4u;
            c.At = 2147942400u;
            ps.WriteU16(c.At + 12052, (ushort)c.V0);
            goto L10;

            // L1 grows +128 by 1 up to a cap of 8, and grows +130 by 4 with no cap. L13 uses +128
            // as the head record's half-width and +130 plus 4 as its half-height.
            L1: ;
            c.V0 = ps.ReadU16(c.S2 + 128);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S2 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0) c.V0 = 8;
            else {
                c.V0 = 8;
                ps.WriteU16(c.S2 + 128, (ushort)c.V0);
            }
            c.V0 = ps.ReadU16(c.S2 + 130);
            c.V1 = (uint)(short)ps.ReadU16(c.S2 + 128);
            c.V0 = c.V0 + 4;
            c.V1 = (uint)((int)c.V1 < 25 ? 1 : 0);
            if (c.V1 != 0) ps.WriteU16(c.S2 + 130, (ushort)c.V0);
            else { ps.WriteU16(c.S2 + 130, (ushort)c.V0); c.V0 = 24; ps.WriteU16(c.S2 + 128, (ushort)c.V0); }
            c.V0 = ps.ReadU32(c.S2 + 0);
            c.V1 = ps.ReadU32(c.S2 + 8);
            c.A0 = ps.ReadU32(c.S2 + 12);
            c.V0 = c.V0 + c.V1;
            c.V1 = ps.ReadU32(c.S2 + 4);
            ps.WriteU32(c.S2 + 0, c.V0);
            // +124 counts down from 8. While it is non-zero the handler only redraws; the call
            // that brings it to 0 runs the column search below.
            c.V0 = ps.ReadU16(c.S2 + 124);
            c.V1 = c.V1 + c.A0;
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S2 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                ps.WriteU32(c.S2 + 4, c.V1);
                goto L13;
            }
            ps.WriteU32(c.S2 + 4, c.V1);

            // First probe pass covers columns 0 to 7. It starts at x = +150 and y = +148 + 25 and
            // steps x by 7 per column, forward when +20 is 0 and backward otherwise. FP holds the
            // address of the slot at 2147745792 - 14404, which is re-read before each call. S3
            // walks the flag words and S6 the x/y halfwords in step.
            c.S1 = 0u;
            c.FP = 2147745792u;
            c.FP = c.FP - 14404;
            c.S7 = 1u;
            c.S3 = c.SP + 16;
            c.S6 = c.S3;
            c.V0 = ps.ReadU16(c.S2 + 148);
            c.S4 = ps.ReadU16(c.S2 + 150);
            c.S5 = c.V0 + 25;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = c.S4 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.A0 = c.S0;
                // Each column is probed at (x, y + 7) with the result block at SP+16. If bit 0 of
                // the first result word is clear, the column gets flag 1 and no coordinates are
                // recorded.
                c.A1 = c.S5 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A1 = c.A1 + 7;
                c.A2 = c.SP + 16;
                c.V0 = ps.ReadU32(c.FP);
                c.A3 = 0;
                c.RA = 2149035852u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                }
                else {
                    // With bit 0 set, a second probe at y + 7 + (halfword SP+40) - 1 follows. If
                    // that result has bit 0 set and bit 32768 clear, the column gets flag 2;
                    // otherwise its flag stays 0. Either way the column's x and adjusted y are
                    // stored, and y carries over as the start height of the next column.
                    c.A0 = c.S0;
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.V1 = ps.ReadU16(c.SP + 40);
                    c.V0 = c.S5 + 7;
                    c.S0 = c.V0 + c.V1;
                    c.A1 = c.S0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.V0 = ps.ReadU32(c.FP);
                    c.A1 = c.A1 - 1;
                    c.RA = 2149035916u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V1 = ps.ReadU32(c.SP + 16);
                    c.V0 = c.V1 & 32769u;
                    if (c.V0 != c.S7) {
                        c.S5 = c.S0;
                    } else {
                        c.S5 = c.S0;
                        c.V0 = 2u;
                        ps.WriteU32(c.S3 + 40, c.V0);
                        goto L2;
                    }
                    c.V0 = c.V1 & 1u;
                    if (c.V0 == 0) c.V0 = c.S0 - 1;
                    else {
                        c.V0 = c.S0 - 1;
                        c.V1 = ps.ReadU16(c.SP + 40);
                        c.S5 = c.V1 + c.V0;
                    }
                    L2: ;
                    ps.WriteU16(c.S6 + 104, (ushort)c.S4);
                    ps.WriteU16(c.S6 + 136, (ushort)c.S5);
                    goto L3;
                }
                ps.WriteU32(c.S3 + 40, c.S7);
                L3: ;
                // x moves 7 per column, so with +20 = 0 columns 0 to 7 sit at x, x+7, up to x+49.
                c.V0 = ps.ReadU16(c.S2 + 20);
                if (c.V0 == 0) c.S4 = c.S4 + 7;
                else c.S4 = c.S4 - 7;
                c.S3 = c.S3 + 4;
                c.S1 = c.S1 + 1;
                c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S6 = c.S6 + 2;
            }

            // Second pass covers columns 8 to 14. It restarts from the stored point and steps
            // before each probe, in the opposite direction, so with +20 = 0 these columns sit at
            // x-7 down to x-49. The two passes together cover 15 columns spaced 7 apart. S6 starts
            // at SP+48 and S3 at SP+32 so their +40, +104 and +136 offsets land on entry 8 of each
            // array.
            c.S6 = c.S6 + 2;
            c.S1 = 8u;
            c.FP = 2147745792u;
            c.FP = c.FP - 14404;
            c.S7 = 1u;
            c.S6 = c.SP + 48;
            c.S3 = c.SP + 32;
            c.V0 = ps.ReadU16(c.S2 + 148);
            c.S4 = ps.ReadU16(c.S2 + 150);
            c.S5 = c.V0 + 25;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = ps.ReadU16(c.S2 + 20);
                if (c.V0 == 0) c.S4 = c.S4 - 7;
                else c.S4 = c.S4 + 7;
                c.V0 = c.S4 << 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.A0 = c.S0;
                c.A1 = c.S5 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.A1 = c.A1 + 7;
                c.A2 = c.SP + 16;
                c.V0 = ps.ReadU32(c.FP);
                c.A3 = 0;
                c.RA = 2149036144u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                }
                else {
                    c.A0 = c.S0;
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.V1 = ps.ReadU16(c.SP + 40);
                    c.V0 = c.S5 + 7;
                    c.S0 = c.V0 + c.V1;
                    c.A1 = c.S0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.V0 = ps.ReadU32(c.FP);
                    c.A1 = c.A1 - 1;
                    c.RA = 2149036208u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V1 = ps.ReadU32(c.SP + 16);
                    c.V0 = c.V1 & 32769u;
                    if (c.V0 != c.S7) {
                        c.S5 = c.S0;
                    } else {
                        c.S5 = c.S0;
                        c.V0 = 2u;
                        ps.WriteU32(c.S6 + 40, c.V0);
                        goto L4;
                    }
                    c.V0 = c.V1 & 1u;
                    if (c.V0 == 0) c.V0 = c.S0 - 1;
                    else {
                        c.V0 = c.S0 - 1;
                        c.V1 = ps.ReadU16(c.SP + 40);
                        c.S5 = c.V1 + c.V0;
                    }
                    L4: ;
                    ps.WriteU16(c.S3 + 104, (ushort)c.S4);
                    ps.WriteU16(c.S3 + 136, (ushort)c.S5);
                    goto L5;
                }
                ps.WriteU32(c.S6 + 40, c.S7);
                L5: ;
                c.S6 = c.S6 + 4;
                c.S1 = c.S1 + 1;
                c.V0 = (uint)((int)c.S1 < 15 ? 1 : 0);
                if (c.V0 == 0) break;
                c.S3 = c.S3 + 2;
            }

            c.S3 = c.S3 + 2;
            // Placement runs only when +144 is positive. Each round scans column indices in the
            // order of the 15-byte table at 2149056512 - 23032. It takes the first column whose
            // flag is 0 and that has no nearby record: the check covers 15 records from 2147942400
            // + 16468, 188 bytes apart, whose +38 is 226 (or 242 for a non-zero selector). A
            // record counts as nearby when its x is within 2 of the column's x.
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 144);
            if ((int)c.V0 <= 0) {
                c.S3 = 0;
            } else {
                c.S3 = 0;
                c.S0 = c.SP + 16;
                c.S4 = 15;
                c.S1 = 0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.T0 = 2149056512u;
                    c.T0 = ps.ReadU32(c.T0 - 22916);
                    c.A2 = 2149056512u;
                    c.A2 = c.A2 - 23032;
                    while (true) {
                        Interrupts.Poll(c, m);
                        c.V0 = ps.ReadU8(c.A2);
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.S0;
                        c.V0 = ps.ReadU32(c.V0 + 40);
                        if (c.V0 == 0) {
                            c.V1 = 2147942400u;
                            c.V1 = c.V1 + 16468;
                            if (c.T0 == 0) c.A1 = 226;
                            else {
                                c.A1 = 226;
                                c.A1 = 242;
                            }
                            c.A3 = 0;
                            c.A0 = c.V1 + 2;
                            while (true) {
                                Interrupts.Poll(c, m);
                                c.V0 = ps.ReadU16(c.A0 + 36);
                                if (c.V0 != c.A1) goto L_next_distance;
                                c.V0 = ps.ReadU8(c.A2);
                                c.V1 = (uint)(short)ps.ReadU16(c.A0);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 + c.S0;
                                c.V0 = (uint)(short)ps.ReadU16(c.V0 + 104);
                                c.V1 = c.V1 - c.V0;
                                if ((int)c.V1 < 0) c.V1 = 0u - c.V1;
                                c.V1 = (uint)((int)c.V1 < 3 ? 1 : 0);
                                if (c.V1 != 0) goto L5f;
                                L_next_distance: ;
                                c.A3 = c.A3 + 1;
                                c.V0 = (uint)((int)c.A3 < 15 ? 1 : 0);
                                if (c.V0 == 0) break;
                                c.A0 = c.A0 + 188;
                            }
                            c.A0 = c.A0 + 188;
                            L5f: ;
                            if (c.A3 == c.S4) goto L_emptyrot;
                        }
                        c.S1 = c.S1 + 1;
                        c.V0 = (uint)((int)c.S1 < 15 ? 1 : 0);
                        if (c.V0 == 0) break;
                        c.A2 = c.A2 + 1;
                    }
                    c.A2 = c.A2 + 1;
                    // Calls the function at 2147745792 - 14348 with A0 = entity, A2 = 0 and A1 =
                    // ((sel + 1) << 12) + ((+146 + k) << 16) + 62, where k is 16 when +144 is 6
                    // and 0 otherwise. For sel 0, +146 = 3 and +144 = 1, this is 4096 + 196608 +
                    // 62 = 200766.
                    L_emptyrot: ;
                    c.A0 = c.S2;
                    c.A2 = 0;
                    c.V0 = (uint)(short)ps.ReadU16(c.S2 + 144);
                    c.V1 = 2149056512u;
                    c.V1 = ps.ReadU32(c.V1 - 22916);
                    c.A1 = (uint)(short)ps.ReadU16(c.S2 + 146);
                    c.V0 = c.V0 ^ 6u;
                    c.V0 = (uint)(c.V0 < 1u ? 1 : 0);
                    c.A3 = c.V0 << 4;
                    c.V1 = c.V1 + 1u;
                    c.V1 = c.V1 << 12;
                    c.A1 = c.A1 + c.A3;
                    c.A1 = c.A1 << 16;
                    c.A1 = c.A1 + 62;
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 14348);
                    c.A1 = c.V1 + c.A1;
                    c.RA = 2149036588u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V1 = c.V0;
                    // S3 counts attempts, not successes, so a zero result still uses up one of the
                    // +144 rounds.
                    if (c.V1 == 0) c.S3 = c.S3 + 1;
                    else {
                        // For a non-zero result V1, +156 is set to 1. The column's x goes to both
                        // the child's +2 and this entity's +152, and y - 25 goes to the child's +6
                        // and to +154. The column's flag becomes 1 so later rounds skip it.
                        c.S3 = c.S3 + 1;
                        c.A0 = 1u;
                        ps.WriteU32(c.S2 + 156, c.A0);
                        c.At = 2149056512u;
                        c.At = c.At + c.S1;
                        c.V0 = ps.ReadU8(c.At - 23032);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.S0;
                        c.V0 = ps.ReadU16(c.V0 + 104);
                        ps.WriteU16(c.V1 + 2, (ushort)c.V0);
                        ps.WriteU16(c.S2 + 152, (ushort)c.V0);
                        c.At = 2149056512u;
                        c.At = c.At + c.S1;
                        c.V0 = ps.ReadU8(c.At - 23032);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.S0;
                        c.V0 = ps.ReadU16(c.V0 + 136);
                        c.V0 = c.V0 - 25;
                        ps.WriteU16(c.V1 + 6, (ushort)c.V0);
                        ps.WriteU16(c.S2 + 154, (ushort)c.V0);
                        c.At = 2149056512u;
                        c.At = c.At + c.S1;
                        c.V0 = ps.ReadU8(c.At - 23032);
                        // 715827883 is (2^32 + 2) / 6, so the high word of the product, corrected
                        // by the sign bit, is n / 6, and the subtraction leaves n mod 6. +146
                        // therefore cycles through 0 to 5, with 5 + 1 = 6 wrapping to 0.
                        c.V1 = 715784192u;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.S0;
                        ps.WriteU32(c.V0 + 40, c.A0);
                        c.V0 = ps.ReadU16(c.S2 + 146);
                        c.V1 = c.V1 | 43691;
                        c.V0 = c.V0 + 1;
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        long mg = (long)(int)c.A0 * (long)(int)c.V1;
                        c.LO = (uint)mg;
                        c.HI = (uint)(mg >> 32);
                        c.V0 = (uint)((int)c.V0 >> 31);
                        c.V1 = c.HI;
                        c.V1 = c.V1 - c.V0;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 1;
                        c.A0 = c.A0 - c.V0;
                        ps.WriteU16(c.S2 + 146, (ushort)c.A0);
                    }
                    // Rounds repeat until S3 reaches the signed +144, and each round restarts the
                    // column order from the table's first entry.
                    c.V0 = (uint)(short)ps.ReadU16(c.S2 + 144);
                    c.V0 = (uint)((int)c.S3 < (int)c.V0 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.S1 = 0;
                }
                c.S1 = 0;
            }

            // After placement, +124 is reset to 8 and the function at 2147745792 - 14248 is called
            // with 1589, 88 and 0 before +44 advances.
            c.A0 = 1589;
            c.A1 = 88;
            c.V0 = 8u;
            ps.WriteU16(c.S2 + 124, (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14248);
            c.A2 = 0;
            c.RA = 2149036832u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            goto L10;

            // L8 waits out +124. On the call where it reaches 0, it fills ten halfwords ending at
            // 2149056512 - 23034, walking downward from 3681 in steps of 409. The lowest one, at
            // -23052, gets 3681 - 9*409 = 0. L13 reads this array as its angle table.
            L8: ;
            c.V0 = ps.ReadU16(c.S2 + 124);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S2 + 124, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.S1 = 9;
                goto L13;
            }
            c.S1 = 9;
            c.V1 = 2149056512u;
            c.V1 = c.V1 - 23034;
            c.V0 = 3681;
            while (true) {
                Interrupts.Poll(c, m);
                ps.WriteU16(c.V1, (ushort)c.V0);
                c.V1 = c.V1 - 2;
                c.S1 = c.S1 - 1;
                if ((int)c.S1 < 0) break;
                c.V0 = c.V0 - 409;
            }
            c.V0 = c.V0 - 409;
            // Sets +136 = 255 and +138 = 0 as starting values for the fade and growth counters
            // used by L9 and the final segment. Here +44 advances directly rather than through
            // L10.
            c.V1 = ps.ReadU16(c.S2 + 44);
            c.V0 = 255;
            ps.WriteU16(c.S2 + 136, (ushort)c.V0);
            ps.WriteU16(c.S2 + 138, (ushort)0);
            c.V1 = c.V1 + 1;
            ps.WriteU16(c.S2 + 44, (ushort)c.V1);
            goto L13;

            // L9 grows +126 by 4 up to a cap of 288, and stores 1 at SP+184, which enables the
            // final segment in L13 for this call.
            L9: ;
            c.V0 = ps.ReadU16(c.S2 + 126);
            c.V0 = c.V0 + 4;
            ps.WriteU16(c.S2 + 126, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 289 ? 1 : 0);
            if (c.V0 != 0) c.T4 = 1;
            else {
                c.T4 = 1;
                c.V0 = 288;
                ps.WriteU16(c.S2 + 126, (ushort)c.V0);
            }
            ps.WriteU32(c.SP + 184, c.T4);
            // +138 counts calls, while +136 drops by 8 and is floored at 0, so starting from 255
            // it reaches 0 after 32 calls.
            c.V0 = ps.ReadU16(c.S2 + 138);
            c.V1 = ps.ReadU16(c.S2 + 136);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 - 8;
            ps.WriteU16(c.S2 + 136, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if ((int)c.V1 >= 0) ps.WriteU16(c.S2 + 138, (ushort)c.V0);
            else { ps.WriteU16(c.S2 + 138, (ushort)c.V0); ps.WriteU16(c.S2 + 136, (ushort)0); }
            // Once +138 is at least 10, +132 = (+138 - 10) / 4 + 1, so +138 = 10 gives 1 and 34
            // gives 7. Below 10, +132 keeps its previous value.
            c.V1 = (uint)(short)ps.ReadU16(c.S2 + 138);
            c.V0 = (uint)((int)c.V1 < 10 ? 1 : 0);
            if (c.V0 != 0) c.V0 = c.V1 - 10;
            else {
                c.V0 = c.V1 - 10;
                if ((int)c.V0 >= 0) c.V0 = (uint)((int)c.V0 >> 2);
                else { c.V0 = (uint)((int)c.V0 >> 2); c.V0 = c.V1 - 7; c.V0 = (uint)((int)c.V0 >> 2); }
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S2 + 132, (ushort)c.V0);
            }
            // The step advances through L10 only when +132 has reached 7 and +126 equals 288;
            // otherwise the call just redraws.
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 132);
            c.V0 = (uint)((int)c.V0 < 7 ? 1 : 0);
            if (c.V0 != 0) { c.V0 = 288; goto L13; }
            c.V0 = 288;
            c.V1 = (uint)(short)ps.ReadU16(c.S2 + 126);
            if (c.V1 != c.V0) goto L13;

            L10: ;
            c.V0 = ps.ReadU16(c.S2 + 44);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L13;

            // L11 fades the head record. Byte +41 loses 6 modulo 256 and is floored at 10 (128,
            // 122, ..., 14, then 8 becomes 10). Byte +40 gains 6 and is capped at 240.
            L11: ;
            c.V1 = ps.ReadU32(c.S2 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.V0 = ps.ReadU8(c.S0 + 41);
            c.V0 = c.V0 + 250;
            ps.WriteU8(c.S0 + 41, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0 + 41);
            c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
            if (c.V0 == 0) c.V0 = 10u;
            else {
                c.V0 = 10u;
                ps.WriteU8(c.S0 + 41, (byte)c.V0);
            }
            c.V0 = ps.ReadU8(c.S0 + 40);
            c.V0 = c.V0 + 6;
            ps.WriteU8(c.S0 + 40, (byte)c.V0);
            c.V0 = ps.ReadU8(c.S0 + 40);
            c.V0 = (uint)(c.V0 < 241u ? 1 : 0);
            if (c.V0 != 0) c.V0 = 240u;
            else {
                c.V0 = 240u;
                ps.WriteU8(c.S0 + 40, (byte)c.V0);
            }
            // The first byte of each head triple (+4, +16, +28, with +40 keeping its own value)
            // takes +40, and the second and third bytes take +41.
            c.V1 = ps.ReadU8(c.S0 + 40);
            c.V0 = ps.ReadU8(c.S0 + 41);
            ps.WriteU8(c.S0 + 28, (byte)c.V1);
            ps.WriteU8(c.S0 + 16, (byte)c.V1);
            ps.WriteU8(c.S0 + 4, (byte)c.V1);
            ps.WriteU8(c.S0 + 29, (byte)c.V0);
            ps.WriteU8(c.S0 + 17, (byte)c.V0);
            ps.WriteU8(c.S0 + 5, (byte)c.V0);
            ps.WriteU8(c.S0 + 42, (byte)c.V0);
            ps.WriteU8(c.S0 + 30, (byte)c.V0);
            ps.WriteU8(c.S0 + 18, (byte)c.V0);
            ps.WriteU8(c.S0 + 6, (byte)c.V0);
            // Bit 8 of the head's +50 follows bit 0 of the word at 2147745792 - 14140: it is set
            // when that word is odd and cleared by the 65527 mask when it is even.
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14140);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0) {
                c.V0 = ps.ReadU16(c.S0 + 50);
                c.V0 = c.V0 | 8;
            } else {
                c.V0 = ps.ReadU16(c.S0 + 50);
                c.V0 = c.V0 & 65527;
            }
            ps.WriteU16(c.S0 + 50, (ushort)c.V0);
            // +126 drops by 8. From 288 it is still 0 after 36 calls and goes negative on the
            // 37th, which falls into L12 and destroys the entity.
            c.V0 = ps.ReadU16(c.S2 + 126);
            c.V0 = c.V0 - 8;
            ps.WriteU16(c.S2 + 126, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) goto L13;

            L12: ;
            c.A0 = c.S2;
            c.RA = 2149037368u;
            DestroyEntity_w0_030(c, m);
            goto L14;

            // L13 redraws from the entity's +2 and +6 (x and y here). The head record becomes a
            // box from x - +128 to x + +128 and from y - (+130 + 4) to y + (+130 + 4). With +128 =
            // 8 and +130 = 12 the box is 16 wide and 32 tall.
            L13: ;
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652;
            c.S4 = ps.ReadU16(c.S2 + 2);
            c.V1 = ps.ReadU32(c.S2 + 100);
            c.S5 = ps.ReadU16(c.S2 + 6);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = ps.ReadU16(c.S2 + 128);
            c.S0 = c.V0 + c.A0;
            c.V1 = c.S4 - c.V1;
            ps.WriteU16(c.S0 + 32, (ushort)c.V1);
            ps.WriteU16(c.S0 + 8, (ushort)c.V1);
            c.V0 = ps.ReadU16(c.S2 + 128);
            c.S1 = 0;
            c.V0 = c.S4 + c.V0;
            ps.WriteU16(c.S0 + 44, (ushort)c.V0);
            ps.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 130);
            c.FP = c.S4 - 8;
            c.V0 = c.V0 + 4;
            c.V0 = c.S5 - c.V0;
            ps.WriteU16(c.S0 + 22, (ushort)c.V0);
            ps.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S2 + 130);
            c.S7 = c.S4 + 8;
            c.V0 = c.V0 + 4;
            c.V0 = c.S5 + c.V0;
            ps.WriteU16(c.S0 + 46, (ushort)c.V0);
            ps.WriteU16(c.S0 + 34, (ushort)c.V0);
            c.S0 = ps.ReadU32(c.S0);
            // Nine strips follow the head through the link words. Strip k (k = 0 to 8) spans x - 8
            // to x + 8 and y + 8k - 36 to y + 8k - 28, so together they form one 72-unit column
            // centred on y. After the loop, S0 points at the eleventh record, which the final
            // segment uses.
            c.V1 = c.S1 << 3;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = c.S5 + c.V1;
                c.V1 = c.V1 - 36;
                c.S6 = c.S1 + 1;
                c.V0 = c.S6 << 3;
                c.V0 = c.S5 + c.V0;
                c.V0 = c.V0 - 36;
                c.S1 = c.S1 << 1;
                c.T4 = 2149056512u;
                c.T4 = c.T4 - 23052;
                c.S3 = c.S1 + c.T4;
                ps.WriteU16(c.S0 + 32, (ushort)c.FP);
                ps.WriteU16(c.S0 + 8, (ushort)c.FP);
                ps.WriteU16(c.S0 + 44, (ushort)c.S7);
                ps.WriteU16(c.S0 + 20, (ushort)c.S7);
                ps.WriteU16(c.S0 + 22, (ushort)c.V1);
                ps.WriteU16(c.S0 + 10, (ushort)c.V1);
                ps.WriteU16(c.S0 + 46, (ushort)c.V0);
                ps.WriteU16(c.S0 + 34, (ushort)c.V0);
                // Each top-corner byte (+4 and +16) is ((rcos(a[k]) + 4096) >> 6) times +126,
                // shifted right by 8, where a[k] comes from the table L8 filled. If rcos returned
                // 0 and +126 were 288, the result is 64 * 288 >> 8 = 72.
                c.A0 = (uint)(short)ps.ReadU16(c.S3);
                c.RA = 2149037596u;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 + 4096;
                c.V1 = (uint)(short)ps.ReadU16(c.S2 + 126);
                c.V0 = (uint)((int)c.V0 >> 6);
                long mul = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul;
                c.HI = (uint)(mul >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0) c.V0 = c.V0 + 255;
                c.V0 = c.V0 >> 8;
                c.T4 = 2149056512u;
                c.T4 = c.T4 - 23050;
                ps.WriteU8(c.S0 + 16, (byte)c.V0);
                ps.WriteU8(c.S0 + 4, (byte)c.V0);
                // The bottom-corner bytes (+28 and +40) use a[k + 1]. The next strip also reads
                // that entry for its top corners before adding 128 to it, so shading matches
                // across each strip boundary.
                c.V0 = c.S1 + c.T4;
                c.A0 = (uint)(short)ps.ReadU16(c.V0);
                c.RA = 2149037664u;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 + 4096;
                c.V1 = (uint)(short)ps.ReadU16(c.S2 + 126);
                c.V0 = (uint)((int)c.V0 >> 6);
                long mul2 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mul2;
                c.HI = (uint)(mul2 >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 >= 0) c.S1 = c.S6;
                else {
                    c.S1 = c.S6;
                    c.V0 = c.V0 + 255;
                }
                c.V0 = c.V0 >> 8;
                ps.WriteU8(c.S0 + 40, (byte)c.V0);
                ps.WriteU8(c.S0 + 28, (byte)c.V0);
                // a[k] gains 128 after each use, so the shading moves from one redraw to the next.
                c.V0 = ps.ReadU16(c.S3);
                c.V0 = c.V0 + 128;
                ps.WriteU16(c.S3, (ushort)c.V0);
                c.V0 = (uint)((int)c.S1 < 9 ? 1 : 0);
                c.S0 = ps.ReadU32(c.S0);
                if (c.V0 == 0) break;
                c.V1 = c.S1 << 3;
            }

            // A0 is +138 capped at 10. It sets how many tenths of the way toward the stored point
            // the final segment reaches.
            c.V1 = c.S1 << 3;
            c.V0 = (uint)(short)ps.ReadU16(c.S2 + 138);
            c.A0 = ps.ReadU16(c.S2 + 138);
            c.V0 = (uint)((int)c.V0 < 11 ? 1 : 0);
            if (c.V0 == 0) c.A0 = 10u;
            // Runs only when L9 set SP+184 on this call and a child was placed (+156 non-zero).
            // The segment starts at (x, y) and ends at x + (+152 - x) * A0 / 10 and y + (+154 - (y
            // - 25)) * A0 / 10. Multiplying by 1717986919 (close to 2^34 / 10), taking the high
            // word, shifting it right by 2 and subtracting the sign bit divides by 10. With +152 -
            // x = 50 and A0 = 5, the end sits 25 past x.
            c.T4 = ps.ReadU32(c.SP + 184);
            if (c.T4 != 0) {
                c.V0 = ps.ReadU32(c.S2 + 156);
                if (c.V0 == 0) c.V0 = c.S4 << 16;
                else {
                    c.V0 = c.S4 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.A0 = c.A0 << 16;
                    ps.WriteU16(c.S0 + 8, (ushort)c.S4);
                    ps.WriteU16(c.S0 + 10, (ushort)c.S5);
                    c.V1 = (uint)(short)ps.ReadU16(c.S2 + 152);
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.V1 = c.V1 - c.V0;
                    long mt = (long)(int)c.V1 * (long)(int)c.A0;
                    c.LO = (uint)mt;
                    c.HI = (uint)(mt >> 32);
                    c.V1 = c.LO;
                    c.A1 = 1717960704u;
                    c.A1 = c.A1 | 26215u;
                    long mt2 = (long)(int)c.V1 * (long)(int)c.A1;
                    c.LO = (uint)mt2;
                    c.HI = (uint)(mt2 >> 32);
                    c.V1 = (uint)((int)c.V1 >> 31);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.S4 + c.V0;
                    ps.WriteU16(c.S0 + 20, (ushort)c.V0);
                    c.V0 = c.S5 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = (uint)(short)ps.ReadU16(c.S2 + 154);
                    c.V0 = c.V0 - 25;
                    c.V1 = c.V1 - c.V0;
                    long mt3 = (long)(int)c.V1 * (long)(int)c.A0;
                    c.LO = (uint)mt3;
                    c.HI = (uint)(mt3 >> 32);
                    c.V1 = c.LO;
                    long mt4 = (long)(int)c.V1 * (long)(int)c.A1;
                    c.LO = (uint)mt4;
                    c.HI = (uint)(mt4 >> 32);
                    c.V1 = (uint)((int)c.V1 >> 31);
                    c.V0 = c.HI;
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.S5 + c.V0;
                    ps.WriteU16(c.S0 + 22, (ushort)c.V0);
                    // The first colour byte is +136 halved (255 gives 127) and the second is
                    // +136's low byte. +50 = 51, byte +7 = 2 and +38 = the 13308 halfword plus 6
                    // complete the segment.
                    c.V0 = ps.ReadU16(c.S2 + 136);
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.V0 >> 31;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 >> 1;
                    ps.WriteU8(c.S0 + 4, (byte)c.V1);
                    c.V0 = ps.ReadU8(c.S2 + 136);
                    ps.WriteU8(c.S0 + 16, (byte)c.V0);
                    c.V1 = 2147942400u;
                    c.V1 = ps.ReadU16(c.V1 + 13308);
                    c.V0 = 51;
                    ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V0 = 2u;
                    ps.WriteU8(c.S0 + 7, (byte)c.V0);
                    c.V1 = c.V1 + 6;
                    ps.WriteU16(c.S0 + 38, (ushort)c.V1);
                }
            }

            L14: ;
            c.RA = ps.ReadU32(c.SP + 244);
            c.FP = ps.ReadU32(c.SP + 240);
            c.S7 = ps.ReadU32(c.SP + 236);
            c.S6 = ps.ReadU32(c.SP + 232);
            c.S5 = ps.ReadU32(c.SP + 228);
            c.S4 = ps.ReadU32(c.SP + 224);
            c.S3 = ps.ReadU32(c.SP + 220);
            c.S2 = ps.ReadU32(c.SP + 216);
            c.S1 = ps.ReadU32(c.SP + 212);
            c.S0 = ps.ReadU32(c.SP + 208);
            c.SP = c.SP + 248;
        }

        /// <summary>
        /// Runs a multi-step entity through the handler table at 2149056512 - 22888, indexed by +44
        /// below 9; higher values only redraw. Bits 8 to 11 of +48 choose a variant S4 that indexes
        /// small tables of start counts, speeds and next steps, and bit 12 selects another source
        /// for +22. Handlers wait for the owner record at +140, grow values in, move with probes
        /// through 2147745792 - 14404, and spawn children. A +126 countdown either destroys the
        /// entity or returns it to step 3. L14 redraws a 9-record chain every call that reaches it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w0_030(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.SP = c.SP - 96;
            ps.WriteU32(c.SP + 68, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 92, c.RA);
            ps.WriteU32(c.SP + 88, c.S6);
            ps.WriteU32(c.SP + 84, c.S5);
            ps.WriteU32(c.SP + 80, c.S4);
            ps.WriteU32(c.SP + 76, c.S3);
            ps.WriteU32(c.SP + 72, c.S2);
            ps.WriteU32(c.SP + 64, c.S0);

            // S4 = (h & 3840) >> 8 takes bits 8 to 11 of +48 (h = 768 gives 3), and S3 keeps bit
            // 12 as 4096 or 0. S6 = 0 lets the final call at the end run unless a handler sets it.
            c.V1 = ps.ReadU16(c.S1 + 48);
            c.S6 = 0u;
            c.V0 = c.V1 & 3840u;
            c.S4 = (uint)((int)c.V0 >> 8);
            // For steps below 7, a non-zero byte at +72 is consumed before dispatch. It is
            // cleared, +126 is set to 24, and +44 becomes 8 while the decremented +164 stays
            // positive, or 7 otherwise. L0 sets +164 to 3 for variant 1, so that variant goes to
            // step 8 on the first two such events and to step 7 on the third.
            c.V0 = ps.ReadU16(c.S1 + 44);
            c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
            if (c.V0 == 0) {
                c.S3 = c.V1 & 4096u;
            } else {
                c.S3 = c.V1 & 4096u;
                c.V0 = ps.ReadU8(c.S1 + 72);
                if (c.V0 == 0) {
                    c.V0 = 24u;
                } else {
                    c.V0 = 24u;
                    ps.WriteU16(c.S1 + 126, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 164);
                    c.V1 = 7;
                    ps.WriteU8(c.S1 + 72, (byte)0);
                    ps.WriteU16(c.S1 + 44, (ushort)c.V1);
                    c.V0 = c.V0 - 1;
                    ps.WriteU16(c.S1 + 164, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 <= 0) {
                        c.V0 = 8u;
                    } else {
                        c.V0 = 8u;
                        ps.WriteU16(c.S1 + 44, (ushort)c.V0);
                    }
                }
            }

            // Steps 0 to 8 use the table, and 9 or above go straight to the redraw at L14. An
            // address not in the list is called through Dispatcher.Call, and the method returns
            // right after that call.
            c.V1 = ps.ReadU16(c.S1 + 44);
            c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
                goto L14;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU32(c.At - 22888);
                uint b = c.V0;
                if (b <= 2149039436) {
                    if (b <= 2149038928) {
                        if (b == 2149038240) goto L0;
                        if (b == 2149038928) goto L1;
                    } else {
                        if (b == 2149039248) goto L2;
                        if (b == 2149039436) goto L3;
                    }
                } else if (b <= 2149040112) {
                    if (b == 2149039800) goto L6;
                    if (b == 2149040112) goto L8;
                } else {
                    if (b == 2149040300) goto L9;
                    if (b == 2149040388) goto L11;
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            }

            // L0 waits, without redrawing, until the owner record at +140 has a signed +132 equal
            // to S4 + 1; for example, variant 2 starts once the owner's +132 reaches 3.
            L0: ;
            c.V0 = ps.ReadU32(c.S1 + 140);
            c.S0 = c.S4;
            c.V1 = (uint)(short)ps.ReadU16(c.V0 + 132);
            c.V0 = c.S0 + 1;
            if (c.V1 != c.V0) {
                goto L16;
            }

            // S2 and S5 both get one random bit. The function at 2147745792 - 14408 is called with
            // A0 = 4 and A1 = 14, and its sign-extended result goes to +100; -1 leads to
            // DestroyEntity through L12.
            c.RA = 2149038272u;
            SoTN_main.rand(c, m);
            c.A0 = 4u;
            c.A1 = 14u;
            c.V1 = 2147745792u;
            c.V1 = ps.ReadU32(c.V1 - 14408);
            c.S2 = c.V0 & 1u;
            c.RA = 2149038300u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);

            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S5 = c.S2;
            c.V1 = 0xFFFFFFFF;
            if (c.V0 == c.V1) {
                ps.WriteU32(c.S1 + 100, c.V0);
                goto L12;
            }
            ps.WriteU32(c.S1 + 100, c.V0);

            // +22 = the byte at 2149056512 - 22976 + S4 plus (S2 | 33040), replaced by the
            // halfword at -22944 + 2*S4 when bit 12 of +48 is set. A non-zero selector then adds
            // 24 to +22, makes +90 102 instead of 100, and switches A0 and T1 from 0 and 272 to
            // 128 and 296.
            c.A0 = 0;
            c.T1 = 272u;
            c.At = 2149056512u;
            c.At = c.At + c.S0;
            c.V0 = ps.ReadU8(c.At - 22976);
            c.V1 = c.S2 | 33040u;
            c.V0 = c.V0 + c.V1;
            if (c.S3 == 0) {
                ps.WriteU16(c.S1 + 22, (ushort)c.V0);
            } else {
                ps.WriteU16(c.S1 + 22, (ushort)c.V0);
                c.V0 = c.S0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU16(c.At - 22944);
                ps.WriteU16(c.S1 + 22, (ushort)c.V0);
            }
            c.V1 = 2149056512u;
            c.V1 = ps.ReadU32(c.V1 - 22916);
            c.V0 = 100u;
            if (c.V1 == 0) {
                ps.WriteU16(c.S1 + 90, (ushort)c.V0);
            } else {
                ps.WriteU16(c.S1 + 90, (ushort)c.V0);
                c.A0 = 128u;
                c.T1 = 296u;
                c.V0 = ps.ReadU16(c.S1 + 22);
                c.V1 = ps.ReadU16(c.S1 + 90);
                c.V0 = c.V0 + 24;
                c.V1 = c.V1 + 2;
                ps.WriteU16(c.S1 + 22, (ushort)c.V0);
                ps.WriteU16(c.S1 + 90, (ushort)c.V1);
            }

            // The head record is written once (the do-while body runs a single time). It gets
            // bytes 224 and 255 at +12/+36 and +24/+48, and A0 and A0 | 95 at +13/+25 and +37/+49.
            // Its x runs from +2 - 16 to +2 + 16, with +26 = 25, +14 = T1 + 2, +50 = 2, and +38 =
            // the 13308 halfword plus 10.
            c.S3 = 0u;
            c.T0 = 224u;
            c.A3 = 255u;
            c.A1 = c.A0 | 95u;
            c.T3 = 25;
            c.V0 = ps.ReadU32(c.S1 + 100);
            c.T2 = c.T1 + 2;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;

            do {
                Interrupts.Poll(c, m);
                ps.WriteU8(c.S0 + 36, (byte)c.T0);
                ps.WriteU8(c.S0 + 12, (byte)c.T0);
                ps.WriteU8(c.S0 + 48, (byte)c.A3);
                ps.WriteU8(c.S0 + 24, (byte)c.A3);
                ps.WriteU8(c.S0 + 25, (byte)c.A0);
                ps.WriteU8(c.S0 + 13, (byte)c.A0);
                ps.WriteU8(c.S0 + 49, (byte)c.A1);
                ps.WriteU8(c.S0 + 37, (byte)c.A1);
                c.V0 = ps.ReadU16(c.S1 + 2);
                c.S3 = c.S3 + 1u;
                c.V0 = c.V0 - 16;
                ps.WriteU16(c.S0 + 32, (ushort)c.V0);
                ps.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 2);
                c.A2 = 2147942400u;
                c.A2 = c.A2 + 13308;
                ps.WriteU16(c.S0 + 26, (ushort)c.T3);
                ps.WriteU16(c.S0 + 14, (ushort)c.T2);
                c.V0 = c.V0 + 16;
                ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                ps.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V1 = ps.ReadU16(c.A2);
                c.V0 = 2u;
                ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.V1 = c.V1 + 10;
                ps.WriteU16(c.S0 + 38, (ushort)c.V1);

                c.S0 = ps.ReadU32(c.S0);
            } while ((int)c.S3 <= 0);

            // Eight more records, for S3 = 1 to 8, get bytes A0 | 96 and A0 | 127, +14 = T1 + 2,
            // +50 = 8, and +38 = the 13308 halfword plus 12. L14 later walks the same 1 + 8
            // records.
            c.S3 = 0u;
            c.T0 = 224u;
            c.A3 = 255u;
            c.A1 = c.A0 | 96u;
            c.A0 = c.A0 | 127u;

            c.T2 = 25;
            c.T1 = c.T1 + 2;
            c.S3 = c.S3 + 1u;
            while (true) {
                Interrupts.Poll(c, m);
                ps.WriteU8(c.S0 + 36, (byte)c.T0);
                ps.WriteU8(c.S0 + 12, (byte)c.T0);
                ps.WriteU8(c.S0 + 48, (byte)c.A3);
                ps.WriteU8(c.S0 + 24, (byte)c.A3);
                ps.WriteU8(c.S0 + 25, (byte)c.A1);
                ps.WriteU8(c.S0 + 13, (byte)c.A1);
                ps.WriteU8(c.S0 + 49, (byte)c.A0);
                ps.WriteU8(c.S0 + 37, (byte)c.A0);
                ps.WriteU16(c.S0 + 26, (ushort)c.T2);
                ps.WriteU16(c.S0 + 14, (ushort)c.T1);
                c.V0 = ps.ReadU16(c.A2);
                c.V1 = 8u;
                ps.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = c.V0 + 12;
                ps.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
                c.S0 = ps.ReadU32(c.S0);
                if (c.V0 == 0) break;
                c.S3 = c.S3 + 1u;
            }

            c.S3 = c.S3 + 1;
            c.S3 = c.S3 - 1;
            // Sets +52 flags to 142606336, +84 to 10, +76 to the word at 2149056512 - 23000 +
            // 4*S4, and +36 to the 13308 halfword plus 2. +20 gets the opposite of the owner's
            // +20, since (n + 1) & 1 maps 0 to 1 and 1 to 0.
            c.V0 = 142606336u;
            ps.WriteU32(c.S1 + 52, c.V0);
            c.V0 = 10u;
            c.A0 = c.S4;
            ps.WriteU16(c.S1 + 84, (ushort)c.V0);
            c.V0 = c.A0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At - 23000);
            ps.WriteU32(c.S1 + 76, c.V0);
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU16(c.V0 + 13308);
            c.V1 = ps.ReadU32(c.S1 + 140);
            c.V0 = c.V0 + 2;
            ps.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.V1 + 20);
            c.V0 = c.V0 + 1;
            c.V0 = c.V0 & 1u;
            ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            // +134 = the byte at -22960 + S4 plus the random bit S5; L2 and L8 count it down
            // before switching to step 7. +144 and +160 start at -4096, and +136 and +156 at -256,
            // for L1.
            c.V1 = ps.ReadU8(c.At - 22960);
            c.V0 = 4294963200u;
            ps.WriteU32(c.S1 + 160, c.V0);
            ps.WriteU32(c.S1 + 144, c.V0);
            c.V0 = 4294967040u;
            ps.WriteU32(c.S1 + 156, c.V0);
            ps.WriteU32(c.S1 + 136, c.V0);
            c.V0 = 1u;
            c.V1 = c.V1 + c.S5;
            if (c.A0 != c.V0) {
                ps.WriteU16(c.S1 + 134, (ushort)c.V1);
            } else {
                ps.WriteU16(c.S1 + 134, (ushort)c.V1);
                c.V0 = 3u;
                ps.WriteU16(c.S1 + 164, (ushort)c.V0);
            }
            // Calls the function at 2147745792 - 14400 with 4 and the one at -14372 with 1620,
            // then advances +44.
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14400);
            c.A0 = 4u;
            c.RA = 2149038888u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14372);
            c.A0 = 1620u;
            c.RA = 2149038908u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L14;

            // L1 sets S6 = 1, which suppresses the final call. +136 rises by 24 up to 96 and +156
            // by 16 up to 128; they are added to +144 and +160, each clamped so it never exceeds
            // 0. From -256, +136 first turns positive (8) after 11 calls, so +144 sinks below
            // -4096 before climbing back.
            L1: ;
            c.V0 = ps.ReadU32(c.S1 + 136);
            c.S6 = 1u;
            c.V0 = c.V0 + 24;
            ps.WriteU32(c.S1 + 136, c.V0);
            c.V0 = ps.ReadU32(c.S1 + 156);
            c.V1 = ps.ReadU32(c.S1 + 136);
            c.V0 = c.V0 + 16;
            c.V1 = (uint)((int)c.V1 < 97 ? 1 : 0);
            if (c.V1 != 0) ps.WriteU32(c.S1 + 156, c.V0);
            else { ps.WriteU32(c.S1 + 156, c.V0); c.V0 = 96u; ps.WriteU32(c.S1 + 136, c.V0); }
            c.V0 = ps.ReadU32(c.S1 + 156);
            c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
            if (c.V0 != 0) c.V0 = 128u;
            else { c.V0 = 128u; ps.WriteU32(c.S1 + 156, c.V0); }
            c.V0 = ps.ReadU32(c.S1 + 144);
            c.V1 = ps.ReadU32(c.S1 + 136);
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.S1 + 144, c.V0);
            c.V0 = ps.ReadU32(c.S1 + 160);
            c.V1 = ps.ReadU32(c.S1 + 156);
            c.A0 = ps.ReadU32(c.S1 + 144);
            c.V0 = c.V0 + c.V1;
            if ((int)c.A0 <= 0) {
                ps.WriteU32(c.S1 + 160, c.V0);
            } else {
                ps.WriteU32(c.S1 + 160, c.V0);
                ps.WriteU32(c.S1 + 144, 0u);
            }
            c.V0 = ps.ReadU32(c.S1 + 160);
            if ((int)c.V0 > 0) {
                ps.WriteU32(c.S1 + 160, 0u);
            }
            // Only when both +144 and +160 are 0 does it set +66 = 32, +60 = 2, +73 = 4, +64 = +88
            // = 4, +106 = 1 and +50 = 0, and then call the function at 2147745792 - 14332.
            c.V0 = ps.ReadU32(c.S1 + 144);
            c.V1 = ps.ReadU32(c.S1 + 160);
            c.V0 = c.V0 | c.V1;
            if (c.V0 != 0) {
                c.V1 = 4u;
                goto L14;
            }
            c.V1 = 4u;
            c.V0 = 32u;
            ps.WriteU16(c.S1 + 66, (ushort)c.V0);
            c.V0 = 2u;
            ps.WriteU16(c.S1 + 60, (ushort)c.V0);
            c.V0 = 4u;
            ps.WriteU8(c.S1 + 73, (byte)c.V0);
            c.V0 = 1u;
            ps.WriteU16(c.S1 + 64, (ushort)c.V1);
            ps.WriteU16(c.S1 + 88, (ushort)c.V1);
            ps.WriteU16(c.S1 + 106, (ushort)c.V0);
            ps.WriteU16(c.S1 + 50, (ushort)0);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14332);
            c.A0 = c.S1;
            c.RA = 2149039156u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

            // +6 grows by 1, or by 2 for variant 5. The next step comes from the byte at
            // 2149056512 - 22952 + S4, and only variants 0 and 1 call SetSpeedX_w0_030, using the
            // word at -22968 + 4*S4.
            c.V1 = ps.ReadU16(c.S1 + 6);
            c.A0 = c.S4;
            c.V0 = c.V1 + 1;
            ps.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.V0 = 5u;
            if (c.A0 != c.V0) {
                c.V0 = c.V1 + 2;
            } else {
                c.V0 = c.V1 + 2;
                ps.WriteU16(c.S1 + 6, (ushort)c.V0);
            }
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.V0 = ps.ReadU8(c.At - 22952);
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            c.V0 = (uint)((int)c.A0 < 2 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.A0 << 2;
                goto L14;
            }
            c.V0 = c.A0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = ps.ReadU32(c.At - 22968);
            c.RA = 2149039240u;
            SetSpeedX_w0_030(c, m);
            goto L14;

            // L2: a +80 word of 65538 calls the function at 2147745792 - 14372 with 1737. A value
            // of 65541 calls it with 1575 and then spawns through -14348 with A1 = ((sel + 1) <<
            // 12) + ((S4 - 2) << 16) + 70.
            L2: ;
            c.V1 = 65536u;
            c.V0 = ps.ReadU32(c.S1 + 80);
            c.V1 = c.V1 | 2u;
            if (c.V0 != c.V1) {
                c.V1 = 65536u;
            } else {
                c.V1 = 65536u;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14372);
                c.A0 = 1737u;
                c.RA = 2149039288u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V1 = 65536u;
                c.V0 = ps.ReadU32(c.S1 + 80);
            }
            c.V1 = c.V1 | 5u;
            if (c.V0 == c.V1) {
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14372);
                c.A0 = 1575u;
                c.RA = 2149039328u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.A2 = 0u;
                c.A1 = c.S4 - 2;
                c.A1 = c.A1 << 16;
                c.A1 = c.A1 + 70;
                c.V0 = 2149056512u;
                c.V0 = ps.ReadU32(c.V0 - 22916);
                c.V1 = 2147745792u;
                c.V1 = ps.ReadU32(c.V1 - 14348);
                c.V0 = c.V0 + 1u;
                c.V0 = c.V0 << 12;
                c.A1 = c.V0 + c.A1;
                c.RA = 2149039380u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            }
            // A non-negative signed +82 keeps the current step. A negative one clears +80 and +82
            // and decrements +134, and once +134 reaches 0 the entity moves to step 7 through L10.
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 82);
            if ((int)c.V0 >= 0) {
                goto L14;
            }
            c.V0 = ps.ReadU16(c.S1 + 134);
            ps.WriteU16(c.S1 + 80, (ushort)0);
            ps.WriteU16(c.S1 + 82, (ushort)0);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S1 + 134, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                c.V0 = 24u;
                goto L14;
            }
            c.V0 = 24u;
            goto L10;

            // L3: x = signed +2 plus the signed halfword at 2147942400 + 12430 must lie between
            // the words at 12480 and 12488, inclusive. Outside that range, +126 = 24, +72 is
            // cleared, +44 becomes 7, and the call returns without redrawing.
            L3: ;
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 2);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 12430);
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU32(c.V0 + 12480);
            c.V1 = c.A0 + c.V1;
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = 24u;
            } else {
                c.V0 = 24u;
                c.V0 = 2147942400u;
                c.V0 = ps.ReadU32(c.V0 + 12488);
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 24u;
                    goto L4;
                }
                c.V0 = 24u;
            }
            ps.WriteU16(c.S1 + 126, (ushort)c.V0);
            c.V0 = 7u;
            ps.WriteU8(c.S1 + 72, (byte)0);
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L16;

            // L4 moves +6 by 4 and probes at (x, old +6 + 28). If bit 0 of the result is clear,
            // +44 = 4 and +12 = 0. If it is set, +6 also adds the halfword at SP+40, and the top
            // four bits of the result's first halfword scale the +8 step that is added to +0.
            L4: ;
            c.A2 = c.SP + 16;
            c.A1 = ps.ReadU16(c.S1 + 6);
            c.A3 = 0u;
            c.V0 = c.A1 + 4;
            c.A1 = c.A1 + 28;
            c.A1 = c.A1 << 16;
            ps.WriteU16(c.S1 + 6, (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14404);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149039564u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

            c.V0 = ps.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0) {
                c.V0 = 4u;
            } else {
                c.V0 = 4u;
                c.V0 = ps.ReadU16(c.S1 + 6);
                c.V1 = ps.ReadU16(c.SP + 40);
                c.V0 = c.V0 + c.V1;
                ps.WriteU16(c.S1 + 6, (ushort)c.V0);
                // With +8 positive, 32768 scales the step to 10/16 and 36864 to 13/16. With +8
                // zero or negative, 49152 gives 10/16 and 53248 gives 13/16. Any other value
                // leaves the step whole; for example, +8 = 65536 with 32768 gives 655360 >> 4 =
                // 40960. Negative products get 15 added before the shift so they round toward
                // zero.
                c.V0 = ps.ReadU16(c.SP + 16);
                c.A0 = ps.ReadU32(c.S1 + 8);
                if ((int)c.A0 <= 0) {
                    c.A1 = c.V0 & 61440u;
                } else {
                    c.A1 = c.V0 & 61440u;
                    c.V1 = c.A1 & 65535u;
                    c.V0 = 32768u;
                    if (c.V1 != c.V0) {
                        c.V0 = 36864u;
                        goto L5_check;
                    }
                    c.V0 = 36864u;
                    c.V0 = c.A0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 1;
                    if ((int)c.V0 >= 0) {
                        c.A0 = (uint)((int)c.V0 >> 4);
                    } else {
                        c.A0 = (uint)((int)c.V0 >> 4);
                        c.V0 = c.V0 + 15;
                        c.A0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.A1 & 65535u;
                    }
                    c.V0 = 36864u;
                    goto L5_check;
                }
                c.V1 = c.A1 & 65535u;
                c.V0 = 49152u;
                if (c.V1 != c.V0) {
                    c.V0 = 53248u;
                } else {
                    c.V0 = 53248u;
                    c.V0 = c.A0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 1;
                    if ((int)c.V0 >= 0) {
                        c.A0 = (uint)((int)c.V0 >> 4);
                    } else {
                        c.A0 = (uint)((int)c.V0 >> 4);
                        c.V0 = c.V0 + 15;
                        c.A0 = (uint)((int)c.V0 >> 4);
                        c.V1 = c.A1 & 65535u;
                    }
                    c.V0 = 53248u;
                }
                L5_check: ;
                if (c.V1 != c.V0) {
                    c.V0 = c.A0 << 1;
                } else {
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    if ((int)c.V0 >= 0) {
                        c.A0 = (uint)((int)c.V0 >> 4);
                    } else {
                        c.A0 = (uint)((int)c.V0 >> 4);
                        c.V0 = c.V0 + 15;
                        c.A0 = (uint)((int)c.V0 >> 4);
                    }
                }
                c.V0 = ps.ReadU32(c.S1);
                c.V0 = c.A0 + c.V0;
                ps.WriteU32(c.S1, c.V0);
                goto L7;
            }
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            ps.WriteU32(c.S1 + 12, 0u);
            goto L7;

            // L6 adds +8 and +12 to +0 and +4, then adds 10240 to +12 with a cap of 524288. A
            // probe at (x, +6 + 25) with bit 0 set sets +126 = 24 and +44 = 3.
            L6: ;
            c.V0 = ps.ReadU32(c.S1);
            c.V1 = ps.ReadU32(c.S1 + 8);
            c.A0 = ps.ReadU32(c.S1 + 12);
            c.V0 = c.V0 + c.V1;
            ps.WriteU32(c.S1, c.V0);
            c.V0 = ps.ReadU32(c.S1 + 4);
            c.V1 = ps.ReadU32(c.S1 + 12);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + 10240;
            ps.WriteU32(c.S1 + 4, c.V0);
            c.V0 = 524288u;
            ps.WriteU32(c.S1 + 12, c.V1);
            c.V1 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V1 == 0) {
                c.A2 = c.SP + 16;
            } else {
                c.A2 = c.SP + 16;
                ps.WriteU32(c.S1 + 12, c.V0);
            }
            c.A3 = 0u;
            c.A1 = ps.ReadU16(c.S1 + 6);
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 2);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 25;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149039900u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

            c.V0 = ps.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0) {
                c.V0 = 24u;
            } else {
                c.V0 = 24u;
                ps.WriteU16(c.S1 + 126, (ushort)c.V0);
                c.V0 = 3u;
                ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            }

            // L7 probes 8 units ahead in the direction of +8, at heights +6 + 10 and +6 - 6. Bit 1
            // set in the first result makes +44 = 7; bit 1 set in the second jumps to L10, which
            // also sets step 7 with +126 = 24.
            L7: ;
            c.V0 = ps.ReadU32(c.S1 + 8);
            if ((int)c.V0 >= 0) {
                c.V1 = 8u;
            } else {
                c.V1 = 8u;
                c.V1 = 4294967288u;
            }
            c.A2 = c.SP + 16;
            c.A3 = 0u;
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14404;
            c.V0 = ps.ReadU16(c.S1 + 2);
            c.S0 = ps.ReadU16(c.S1 + 6);
            c.V0 = c.V1 + c.V0;
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.A0 = c.S2;
            c.A1 = c.S0 + 10;
            c.A1 = c.A1 << 16;
            c.V0 = ps.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149040016u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

            c.V0 = ps.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0) {
                c.A0 = c.S2;
            } else {
                c.A0 = c.S2;
                c.V0 = 24u;
                ps.WriteU16(c.S1 + 126, (ushort)c.V0);
                c.V0 = 7u;
                ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
            c.A1 = c.S0 - 6;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.SP + 16;
            c.V0 = ps.ReadU32(c.S3);
            c.A3 = 0u;
            c.RA = 2149040084u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

            c.V0 = ps.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0) {
                c.V0 = 24u;
                goto L14;
            }
            c.V0 = 24u;
            goto L10;

            // L8 acts only when +124 is 0. It decrements +134, going to step 7 if that drops below
            // 0. It then spawns 2 or 3 children through -14348 with A1 = ((sel + 1) << 12) +
            // 131142, and reloads +124 to 80 + (rand & 31), or to 96 when +134 is now 0. +124 then
            // drops by 1 on every call, so rand & 31 = 5 leaves 84.
            L8: ;
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 124);
            if (c.V0 == 0) {
                c.V0 = ps.ReadU16(c.S1 + 134);
                c.V0 = c.V0 - 1;
                ps.WriteU16(c.S1 + 134, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0) {
                    c.V0 = 24u;
                    goto L10;
                }
                c.V0 = 24u;
                c.S3 = 0u;
                c.RA = 2149040164u;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 + 2u;
                if ((int)c.V0 <= 0) {
                    c.A0 = c.S1;
                    goto L8_FILL_DONE;
                }
                c.A0 = c.S1;
                c.S2 = 131072u;
                c.S2 = c.S2 | 70u;
                c.S0 = c.V0;
                while (true) {
                    Interrupts.Poll(c, m);
                    c.A2 = 0u;
                    c.S3 = c.S3 + 1;
                    c.A1 = 2149056512u;
                    c.A1 = ps.ReadU32(c.A1 - 22916);
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 14348);
                    c.A1 = c.A1 + 1u;
                    c.A1 = c.A1 << 12;
                    c.A1 = c.A1 + c.S2;
                    c.RA = 2149040232u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = (uint)((int)c.S3 < (int)c.S0 ? 1 : 0);
                    if (c.V0 == 0) break;
                    c.A0 = c.S1;
                }
                c.A0 = c.S1;
                L8_FILL_DONE: ;
                c.RA = 2149040252u;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 31u;
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 134);
                c.V0 = c.V0 + 80u;
                if (c.V1 != 0) {
                    ps.WriteU16(c.S1 + 124, (ushort)c.V0);
                } else {
                    ps.WriteU16(c.S1 + 124, (ushort)c.V0);
                    c.V0 = 96u;
                    ps.WriteU16(c.S1 + 124, (ushort)c.V0);
                }
            }
            c.V0 = ps.ReadU16(c.S1 + 124);
            c.V0 = c.V0 - 1;
            ps.WriteU16(c.S1 + 124, (ushort)c.V0);
            goto L14;

            // L9: a +80 word of 65540 spawns through -14348 with A1 = ((sel + 1) << 12) | 106. A
            // negative signed +82 then sends the entity through L10 to step 7.
            L9: ;
            c.V1 = 65536u;
            c.V0 = ps.ReadU32(c.S1 + 80);
            c.V1 = c.V1 | 4u;
            if (c.V0 != c.V1) {
                c.A0 = c.S1;
            } else {
                c.A0 = c.S1;
                c.A2 = 0u;
                c.A1 = 2149056512u;
                c.A1 = ps.ReadU32(c.A1 - 22916);
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14348);
                c.A1 = c.A1 + 1u;
                c.A1 = c.A1 << 12;
                c.A1 = c.A1 | 106u;
                c.RA = 2149040356u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = (uint)(short)ps.ReadU16(c.S1 + 82);
            if ((int)c.V0 >= 0) {
                c.V0 = 24u;
                goto L14;
            }
            c.V0 = 24u;
            // Every path reaching L10 arrives with V0 = 24, so +126 = 24 and +44 = 7.
            L10: ;
            ps.WriteU16(c.S1 + 126, (ushort)c.V0);
            c.V0 = 7u;
            ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L14;

            // L11 sets S6 = 1, sets bit 128 of byte +25, and counts +126 down. At 0, a +44 of 7
            // destroys the entity; any other step returns to step 3 through L13, which clears bit
            // 128 again.
            L11: ;
            c.S6 = 1u;
            c.V0 = ps.ReadU8(c.S1 + 25);
            c.V1 = ps.ReadU16(c.S1 + 126);
            c.V0 = c.V0 | 128u;
            c.V1 = c.V1 - 1;
            ps.WriteU16(c.S1 + 126, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0) {
                ps.WriteU8(c.S1 + 25, (byte)c.V0);
                goto L14;
            }
            ps.WriteU8(c.S1 + 25, (byte)c.V0);
            c.V1 = ps.ReadU16(c.S1 + 44);
            c.V0 = 7u;
            if (c.V1 != c.V0) {
                c.V1 = 3u;
                goto L13;
            }
            c.V1 = 3u;
            L12: ;
            c.A0 = c.S1;
            c.RA = 2149040448u;
            DestroyEntity_w0_030(c, m);
            goto L16;

            L13: ;
            c.V0 = ps.ReadU8(c.S1 + 25);
            ps.WriteU16(c.S1 + 44, (ushort)c.V1);
            c.V0 = c.V0 & 127u;
            ps.WriteU8(c.S1 + 25, (byte)c.V0);
            L14: ;

            // L14 redraws the head of the chain at +100. Its top y is +6 + 25 + ((6 * w) >> 8),
            // with w = +144 when the word at 2147745792 - 14140 is odd and +160 when it is even. w
            // = -4096 gives -96, and at w = 0 the top meets the bottom at +6 + 25.
            c.V0 = ps.ReadU32(c.S1 + 100);
            c.S3 = 0u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652;
            c.S0 = c.V1 + c.V0;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14140);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0) {
                    c.V1 = ps.ReadU32(c.S1 + 144);
                    c.V0 = c.V1 << 1;
                } else {
                    c.V1 = ps.ReadU32(c.S1 + 160);
                    c.V0 = c.V1 << 1;
                }
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V1 = ps.ReadU16(c.S1 + 6);
                c.V0 = c.V0 + 25;
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.S0 + 22, (ushort)c.V1);
                ps.WriteU16(c.S0 + 10, (ushort)c.V1);
                c.V0 = ps.ReadU16(c.S1 + 6);
                c.V0 = c.V0 + 25;
                ps.WriteU16(c.S0 + 46, (ushort)c.V0);
                ps.WriteU16(c.S0 + 34, (ushort)c.V0);
                // The left edge +8 is x minus 16 to 31, chosen at random. When the low three bits
                // of the 14140 word are 0, +32 and +44 also widen by one unit each.
                c.RA = 2149040616u;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 15u;
                c.V0 = c.V0 + 16u;
                c.V1 = ps.ReadU16(c.S1 + 2);
                c.A0 = 2147745792u;
                c.A0 = ps.ReadU32(c.A0 - 14140);
                c.V1 = c.V1 - c.V0;
                c.A0 = c.A0 & 7u;
                if (c.A0 != 0) {
                    ps.WriteU16(c.S0 + 8, (ushort)c.V1);
                } else {
                    ps.WriteU16(c.S0 + 8, (ushort)c.V1);
                    c.V0 = ps.ReadU16(c.S0 + 32);
                    c.V1 = ps.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 + 1;
                    ps.WriteU16(c.S0 + 32, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 44, (ushort)c.V1);
                }
                c.S0 = ps.ReadU32(c.S0);
                c.S3 = c.S3 + 1;
                if ((int)c.S3 > 0) break;
                c.S5 = 384u;
            }
            // Eight records follow. Only the one whose index equals the low three bits of the
            // 14140 word is reshaped on a given call, into a square of side 2 * (10 + r) with r =
            // rand & 7.
            c.S5 = 384u;
            c.S3 = 0u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14140);
                c.V0 = c.V0 & 7u;
                if (c.V0 == c.S3) {
                    c.RA = 2149040728u;
                    SoTN_main.rand(c, m);
                    c.S2 = c.V0 & 7u;
                    c.RA = 2149040736u;
                    SoTN_main.rand(c, m);
                    // Offsets x by rand mod 32, signed (31 is added before the shift for negative
                    // values). rand = 70 gives 6, so the left edge is x + 6 - (r + 26).
                    c.A0 = c.V0;
                    if ((int)c.A0 >= 0) c.S4 = c.S2 + 10u;
                    else {
                        c.S4 = c.S2 + 10u;
                        c.V0 = c.A0 + 31u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 5);
                    c.V0 = c.V0 << 5;
                    c.V1 = ps.ReadU16(c.S1 + 2);
                    c.V0 = c.A0 - c.V0;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.S2 + 26;
                    c.V1 = c.V1 - c.V0;
                    ps.WriteU16(c.S0 + 32, (ushort)c.V1);
                    ps.WriteU16(c.S0 + 8, (ushort)c.V1);

                    // Multiplying by 715827883 and shifting the high word right by 2 more bits
                    // divides by 24; the subtraction leaves rand mod 24. The top edge is then +6
                    // minus that, minus (10 + r), plus 25.
                    c.RA = 2149040792u;
                    SoTN_main.rand(c, m);
                    c.V1 = 715784192u;
                    c.V1 = c.V1 | 43691;
                    long fm = (long)(int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint)fm;
                    c.HI = (uint)(fm >> 32);
                    c.V1 = (uint)((int)c.V0 >> 31);
                    c.A0 = c.HI;
                    c.A0 = (uint)((int)c.A0 >> 2);
                    c.A0 = c.A0 - c.V1;
                    c.V1 = c.A0 << 1;
                    c.V1 = c.V1 + c.A0;
                    c.V1 = c.V1 << 3;
                    c.A0 = ps.ReadU16(c.S1 + 6);
                    c.V0 = c.V0 - c.V1;
                    c.A0 = c.A0 - c.V0;
                    c.A0 = c.A0 - c.S4;
                    c.V0 = ps.ReadU16(c.S0 + 8);
                    c.A0 = c.A0 + 25;
                    ps.WriteU16(c.S0 + 10, (ushort)c.A0);
                    c.V1 = ps.ReadU16(c.S0 + 10);
                    c.A1 = c.S4 << 1;
                    ps.WriteU16(c.S0 + 22, (ushort)c.A0);
                    c.V0 = c.V0 + c.A1;
                    c.V1 = c.V1 + c.A1;
                    ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 20, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 46, (ushort)c.V1);
                    ps.WriteU16(c.S0 + 34, (ushort)c.V1);
                    // While +144 is below -1152, the square keeps its position and gets +50 = 2.
                    // Otherwise all four of its y values are set to 384, and +50 is left to the
                    // code after L15.
                    c.V0 = ps.ReadU32(c.S1 + 144);
                    c.V0 = (uint)((int)c.V0 < -1152 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = 2u;
                    } else {
                        c.V0 = 2u;
                        ps.WriteU16(c.S0 + 46, (ushort)c.S5);
                        ps.WriteU16(c.S0 + 34, (ushort)c.S5);
                        ps.WriteU16(c.S0 + 22, (ushort)c.S5);
                        ps.WriteU16(c.S0 + 10, (ushort)c.S5);
                        goto L15;
                    }
                    ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                }
                // When the 14140 word is odd, every record's four y values decrease by 1.
                L15: ;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14140);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0) {
                    c.A0 = ps.ReadU16(c.S0 + 10);
                    c.A1 = ps.ReadU16(c.S0 + 22);
                    c.V0 = ps.ReadU16(c.S0 + 34);
                    c.V1 = ps.ReadU16(c.S0 + 46);
                    c.A0 = c.A0 - 1u;
                    c.A1 = c.A1 - 1u;
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 - 1u;
                    ps.WriteU16(c.S0 + 10, (ushort)c.A0);
                    ps.WriteU16(c.S0 + 22, (ushort)c.A1);
                    ps.WriteU16(c.S0 + 34, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 46, (ushort)c.V1);
                }
                // +50 alternates between 2 and 8 by record index and the parity of the 14140 word,
                // so neighbouring records differ on any one call.
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14140);
                c.V0 = c.S3 ^ c.V0;
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0) {
                    c.V0 = 2u;
                } else {
                    c.V0 = 2u;
                    c.V0 = 8u;
                }
                ps.WriteU16(c.S0 + 50, (ushort)c.V0);
                c.S0 = ps.ReadU32(c.S0);
                c.S3 = c.S3 + 1u;
                c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
            } while (c.V0 != 0);
            // Runs only when neither L1 nor L11 ran. It calls the function at 2147745792 - 14396
            // with A0 = 2149056512 - 23212 and A1 = 0.
            if (c.S6 == 0) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 - 23212;
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14396);
                c.A1 = 0u;
                c.RA = 2149041104u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            }

            L16: ;
            c.RA = ps.ReadU32(c.SP + 92);
            c.S6 = ps.ReadU32(c.SP + 88);
            c.S5 = ps.ReadU32(c.SP + 84);
            c.S4 = ps.ReadU32(c.SP + 80);
            c.S3 = ps.ReadU32(c.SP + 76);
            c.S2 = ps.ReadU32(c.SP + 72);
            c.S1 = ps.ReadU32(c.SP + 68);
            c.S0 = ps.ReadU32(c.SP + 64);
            c.SP = c.SP + 96;
        }

        /// <summary>
        /// Runs an entity through steps 0 to 3 at +44 using direct comparisons; the variant A1 is
        /// (+48 &gt;&gt; 8) &amp; 127. Step 0 sets drawing fields. Variant 2 also picks a position
        /// offset, a random angle and a spin count and moves to step 3; other variants get a fixed
        /// speed and move to step 1. Step 3 spins and then fetches a value for +148 through -14324.
        /// Step 1 steers variant 2 toward an angle from -14320 and moves the entity. A non-zero +72
        /// leads to step 2, which counts +124 down to DestroyEntity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w0_030(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.SP = c.SP - 32;
            ps.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            c.A2 = 1u;
            ps.WriteU32(c.SP + 24, c.RA);
            ps.WriteU32(c.SP + 16, c.S0);
            // A +44 value outside 0 to 3 goes straight to the epilogue.
            c.V0 = ps.ReadU16(c.S1 + 48);
            c.V1 = ps.ReadU16(c.S1 + 44);
            c.V0 = c.V0 >> 8;
            if (c.V1 == c.A2) {
                c.A1 = c.V0 & 127u;
                goto L1;
            } else {
                c.A1 = c.V0 & 127u;
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 272u;
                        goto L0_normal;
                    }
                    c.V0 = 272u;
                    goto L7_after;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto L5_inheritAndReset;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0) {
                    goto L7_after;
                }
                goto L6_rollBackType3;
            }
            // Step 0 sets +22 = 272 and +90 = 100, or 296 and 102 for a non-zero selector. +86
            // gets 100 in both cases because A0 is not changed.
            L0_normal: ;
            ps.WriteU16(c.S1 + 22, (ushort)c.V0);
            c.V0 = 2149056512u;
            c.V0 = ps.ReadU32(c.V0 - 22916);
            c.A0 = 100u;
            if (c.V0 == 0) {
                ps.WriteU16(c.S1 + 90, (ushort)c.A0);
            } else {
                ps.WriteU16(c.S1 + 90, (ushort)c.A0);
                c.V0 = ps.ReadU16(c.S1 + 22);
                c.V1 = ps.ReadU16(c.S1 + 90);
                c.V0 = c.V0 + 24;
                c.V1 = c.V1 + 2;
                ps.WriteU16(c.S1 + 22, (ushort)c.V0);
                ps.WriteU16(c.S1 + 90, (ushort)c.V1);
            }

            // Sets flags +52 to 134217728, which lacks the bit DestroyEntity_w0_030 tests, +84 to
            // 10, and +36 to the 13308 halfword plus 2. +20 copies the owner's (+140) +20 without
            // flipping it.
            c.V0 = 134217728u;
            ps.WriteU32(c.S1 + 52, c.V0);
            c.V0 = 10u;
            ps.WriteU16(c.S1 + 84, (ushort)c.V0);
            ps.WriteU16(c.S1 + 86, (ushort)c.A0);
            c.V0 = 2147942400u;
            c.V0 = ps.ReadU16(c.V0 + 13308);
            c.V1 = ps.ReadU32(c.S1 + 140);
            c.V0 = c.V0 + 2;
            ps.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.V1 + 20);
            c.V1 = c.A1;
            // Variant 1 subtracts 4 from +6 and variant 0 subtracts 16; other variants leave it.
            if (c.V1 != c.A2) {
                ps.WriteU16(c.S1 + 20, (ushort)c.V0);
            } else {
                ps.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 6);
                c.V0 = c.V0 - 4;
                ps.WriteU16(c.S1 + 6, (ushort)c.V0);
            }
            if (c.V1 != 0) {
                c.V0 = 2u;
            } else {
                c.V0 = 2u;
                c.V0 = ps.ReadU16(c.S1 + 6);
                c.V0 = c.V0 - 16;
                ps.WriteU16(c.S1 + 6, (ushort)c.V0);
                c.V0 = 2u;
            }
            // Variant 2 takes the counter word at 2149056512 - 13244 mod 3, using 1431655766 =
            // (2^32 + 2) / 3, and adds one of three halfwords at -22932 to +2; a counter of 7
            // gives 1 and the halfword at -22930. +6 then drops by 28 plus rand & 15.
            if (c.V1 != c.V0) {
                c.A0 = 4294574080u;
            } else {
                c.A0 = 4294574080u;
                c.RA = 2149041412u;
                SoTN_main.rand(c, m);
                c.V1 = 1431633920u;
                c.A0 = 2149056512u;
                c.A0 = ps.ReadU32(c.A0 - 13244);
                c.V1 = c.V1 | 21846u;
                long mq = (long)(int)c.A0 * (long)(int)c.V1;
                c.LO = (uint)mq;
                c.HI = (uint)(mq >> 32);
                c.V1 = ps.ReadU16(c.S1 + 6);
                c.V0 = c.V0 & 15u;
                c.V1 = c.V1 - 28;
                c.V1 = c.V1 - c.V0;
                c.V0 = (uint)((int)c.A0 >> 31);
                ps.WriteU16(c.S1 + 6, (ushort)c.V1);
                c.V1 = c.HI;
                c.V1 = c.V1 - c.V0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 1;
                c.V0 = ps.ReadU16(c.S1 + 2);
                c.At = 2149056512u;
                c.At = c.At + c.A0;
                c.V1 = ps.ReadU16(c.At - 22932);
                c.V0 = c.V0 + c.V1;
                ps.WriteU16(c.S1 + 2, (ushort)c.V0);
                c.RA = 2149041512u;
                SoTN_main.rand(c, m);
                c.V1 = 4u;
                c.A1 = ps.ReadU16(c.S1 + 20);
                c.A0 = 2u;
                // Byte +25 = 4, +2 shifts by (rand & 7) - 4, and +20 is cleared. +130 gets the
                // opposite of the old +20, and +44 = 2, which START_FX then makes 3. The function
                // at -14372 gets 1722.
                ps.WriteU8(c.S1 + 25, (byte)c.V1);
                c.V1 = ps.ReadU16(c.S1 + 2);
                c.V0 = c.V0 & 7u;
                ps.WriteU16(c.S1 + 20, (ushort)0);
                ps.WriteU16(c.S1 + 44, (ushort)c.A0);
                c.V1 = c.V1 - 4;
                c.V1 = c.V1 + c.V0;
                c.A1 = c.A1 + 1u;
                c.A1 = c.A1 & 1u;
                ps.WriteU16(c.S1 + 2, (ushort)c.V1);
                ps.WriteU16(c.S1 + 130, (ushort)c.A1);
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14372);
                c.A0 = 1722u;
                c.RA = 2149041588u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // +128 takes rand's low 16 bits as a starting angle, and +124 = byte +48 * 4 + 48
                // becomes the spin count for step 3. The 13244 counter is then incremented, so the
                // next variant-2 entity uses the next offset.
                c.RA = 2149041596u;
                SoTN_main.rand(c, m);
                c.V1 = ps.ReadU8(c.S1 + 48);
                ps.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.V0 = 2149056512u;
                c.V0 = ps.ReadU32(c.V0 - 13244);
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + 48u;
                c.V0 = c.V0 + 1u;
                ps.WriteU16(c.S1 + 124, (ushort)c.V1);
                c.At = 2149056512u;
                ps.WriteU32(c.At - 13244, c.V0);
                c.V1 = 4u;
                goto START_FX;
            }
            // Other variants call SetSpeedX_w0_030 with 4294574080 | 32768 (-360448 signed), then
            // add five times +8 to +0.
            c.A0 = c.A0 | 32768u;
            c.RA = 2149041652u;
            SetSpeedX_w0_030(c, m);
            c.V0 = ps.ReadU32(c.S1 + 8);
            c.A0 = ps.ReadU32(c.S1);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 + c.A0;
            ps.WriteU32(c.S1, c.V1);
            c.V1 = 4u;
            // Shared tail: writes the same seven fields SetWeaponProperties_w0_030 fills for modes
            // 0 and 1, with +64 = +88 = 4, and calls through -14332. It then sets byte +70 = 8 and
            // byte +71 = 4 and advances +44.
            START_FX: ;
            c.V0 = 32u;
            ps.WriteU16(c.S1 + 66, (ushort)c.V0);
            c.V0 = 2u;
            c.S0 = 4u;
            ps.WriteU16(c.S1 + 60, (ushort)c.V0);
            c.V0 = 1u;
            ps.WriteU16(c.S1 + 64, (ushort)c.V1);
            ps.WriteU8(c.S1 + 73, (byte)c.S0);
            ps.WriteU16(c.S1 + 88, (ushort)c.V1);
            ps.WriteU16(c.S1 + 106, (ushort)c.V0);
            ps.WriteU16(c.S1 + 50, (ushort)0);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14332);
            c.A0 = c.S1;
            c.RA = 2149041744u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V1 = ps.ReadU16(c.S1 + 44);
            c.V0 = 8u;
            ps.WriteU8(c.S1 + 70, (byte)c.V0);
            ps.WriteU8(c.S1 + 71, (byte)c.S0);
            c.V1 = c.V1 + 1;
            ps.WriteU16(c.S1 + 44, (ushort)c.V1);
            goto L7_after;

            // Step 1, variant 2: the function at 2147745792 - 14320 gets the entity, +148 and
            // signed +130 and returns a 16-bit angle; a negative result skips steering. Otherwise
            // +128 turns toward that angle by at most +152 units on a 4096 circle.
            L1: ;
            c.V0 = 2u;
            if (c.A1 == c.V0) {
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14320);
                c.A1 = ps.ReadU32(c.S1 + 148);
                c.A2 = (uint)(short)ps.ReadU16(c.S1 + 130);
                c.A0 = c.S1;
                c.RA = 2149041808u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                if ((int)c.A1 >= 0) {
                    c.V0 = ps.ReadU16(c.S1 + 128);
                    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 152);
                    // d = |a - target|. If d is below +152, +152 shrinks to d so the turn lands
                    // exactly on the target. When a is below the target it turns up if d < 2048
                    // and down otherwise; when a is at or above the target the directions reverse.
                    // For example, a = 100, target 300 and +152 = 64 gives 164.
                    c.A2 = c.V0 & 4095u;
                    c.T0 = c.A2;
                    c.V0 = c.A2 - c.A1;
                    if ((int)c.V0 < 0) c.V0 = 0u - c.V0;
                    c.A3 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    c.V1 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                    if (c.V1 == 0) {
                        c.V0 = (uint)((int)c.T0 < (int)c.A1 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.T0 < (int)c.A1 ? 1 : 0);
                        ps.WriteU16(c.S1 + 152, (ushort)c.A3);
                    }
                    if (c.V0 == 0) {
                        c.V0 = (uint)((int)c.A0 < 2048 ? 1 : 0);
                    } else {
                        c.V0 = (uint)((int)c.A0 < 2048 ? 1 : 0);
                        if (c.V0 != 0) {
                            goto L3_rotate_plus;
                        }
                        goto L2_rotate_minus;
                    }
                    if (c.V0 == 0) goto L3_rotate_plus;
                    L2_rotate_minus: ;
                    c.V0 = ps.ReadU16(c.S1 + 152);
                    c.V0 = c.A2 - c.V0;
                    goto L4_rotated;
                    L3_rotate_plus: ;
                    c.V0 = ps.ReadU16(c.S1 + 152);
                    c.V0 = c.V0 + c.A2;
                    L4_rotated: ;
                    c.V0 = c.V0 & 4095u;
                    ps.WriteU16(c.S1 + 128, (ushort)c.V0);
                }
                // +8 = (rcos(a) * +154) >> 5 and +12 = -((rsin(a) * +154) >> 5). The turn limit
                // +152 then grows by 24 per call, and +30 = 2048 - a.
                c.A0 = (uint)(short)ps.ReadU16(c.S1 + 128);
                c.RA = 2149041960u;
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 154);
                long bx = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)bx;
                c.HI = (uint)(bx >> 32);
                c.A0 = (uint)(short)ps.ReadU16(c.S1 + 128);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 5);
                ps.WriteU32(c.S1 + 8, c.V0);
                c.RA = 2149041992u;
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)ps.ReadU16(c.S1 + 154);
                long ix = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)ix;
                c.HI = (uint)(ix >> 32);
                c.V0 = ps.ReadU16(c.S1 + 152);
                c.V1 = ps.ReadU16(c.S1 + 128);
                c.V0 = c.V0 + 24;
                c.V1 = 0u - c.V1;
                c.V1 = c.V1 + 2048u;
                ps.WriteU16(c.S1 + 152, (ushort)c.V0);
                ps.WriteU16(c.S1 + 30, (ushort)c.V1);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 5);
                c.V0 = 0u - c.V0;
                ps.WriteU32(c.S1 + 12, c.V0);
            }
            // A non-zero +72 sets +124 = 10 and advances +44 to 2. Motion is applied on every
            // step-1 call, whether or not the entity steered.
            c.V0 = ps.ReadU8(c.S1 + 72);
            if (c.V0 == 0) c.V1 = 10u;
            else {
                c.V1 = 10u;
                c.V0 = ps.ReadU16(c.S1 + 44);
                ps.WriteU16(c.S1 + 124, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
            c.V0 = ps.ReadU32(c.S1);
            c.A0 = ps.ReadU32(c.S1 + 8);
            c.V1 = ps.ReadU32(c.S1 + 4);
            c.A1 = ps.ReadU32(c.S1 + 12);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 + c.A1;
            ps.WriteU32(c.S1, c.V0);
            ps.WriteU32(c.S1 + 4, c.V1);
            goto L7_after;

            // Step 2 sets bit 128 of +25 and counts +124 down; at 0 the entity is destroyed.
            L5_inheritAndReset:
            c.V0 = ps.ReadU8(c.S1 + 25);
            c.V1 = ps.ReadU16(c.S1 + 124);
            c.V0 = c.V0 | 128u;
            c.V1 = c.V1 - 1;
            ps.WriteU16(c.S1 + 124, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0) {
                ps.WriteU8(c.S1 + 25, (byte)c.V0);
                goto L7_after;
            }
            ps.WriteU8(c.S1 + 25, (byte)c.V0);
            c.A0 = c.S1;
            c.RA = 2149042156u;
            DestroyEntity_w0_030(c, m);
            goto L7_after;

            // Step 3 adds 256 to +128 per call and sets +30 = 2048 - +128. With +124 = 48 (from a
            // +48 byte of 0), the total is 48 * 256 = 12288, three full 4096 turns. At 0, the
            // function at -14324 supplies +148, +152 = 32, +154 = 1536, -14372 gets 1575, and +44
            // = 1.
            L6_rollBackType3:
            c.V0 = ps.ReadU16(c.S1 + 128);
            c.V1 = ps.ReadU16(c.S1 + 124);
            c.V0 = c.V0 + 256;
            ps.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 + 2048u;
            c.V1 = c.V1 - 1;
            ps.WriteU16(c.S1 + 124, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            if (c.V1 != 0) {
                ps.WriteU16(c.S1 + 30, (ushort)c.V0);
            } else {
                ps.WriteU16(c.S1 + 30, (ushort)c.V0);
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14324);
                c.RA = 2149042228u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                ps.WriteU32(c.S1 + 148, c.V0);
                c.V0 = 32u;
                ps.WriteU16(c.S1 + 152, (ushort)c.V0);
                c.V0 = 1536u;
                ps.WriteU16(c.S1 + 154, (ushort)c.V0);
                c.V0 = 2147745792u;
                c.V0 = ps.ReadU32(c.V0 - 14372);
                c.A0 = 1575u;
                c.RA = 2149042268u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = 1u;
                ps.WriteU16(c.S1 + 44, (ushort)c.V0);
            }

            L7_after: ;
            c.RA = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Repeats the tail of func_ptr_8017000C_w0_030's variant-2 path from the counter store
        /// onward. It expects V0 = the 13244 counter, V1 = the +124 value and S1 = the entity. It
        /// also expects a 32-byte frame already holding S0, S1 and RA at SP+16, SP+20 and SP+24,
        /// because it restores and pops that frame without building one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8017C5D4_w0_030(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S1 + 124, (ushort)c.V1);
            c.At = 2149056512u;
            ps.WriteU32(c.At - 13244, c.V0);
            c.V1 = 4u;
            c.V0 = 32u;
            ps.WriteU16(c.S1 + 66, (ushort)c.V0);
            c.V0 = 2u;
            c.S0 = 4u;
            ps.WriteU16(c.S1 + 60, (ushort)c.V0);
            c.V0 = 1u;
            ps.WriteU16(c.S1 + 64, (ushort)c.V1);
            ps.WriteU8(c.S1 + 73, (byte)c.S0);
            ps.WriteU16(c.S1 + 88, (ushort)c.V1);
            ps.WriteU16(c.S1 + 106, (ushort)c.V0);
            ps.WriteU16(c.S1 + 50, (ushort)0);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14332);
            c.A0 = c.S1;
            c.RA = 2149041744u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V1 = ps.ReadU16(c.S1 + 44);
            c.V0 = 8u;
            ps.WriteU8(c.S1 + 70, (byte)c.V0);
            ps.WriteU8(c.S1 + 71, (byte)c.S0);
            c.V1 = c.V1 + 1;
            ps.WriteU16(c.S1 + 44, (ushort)c.V1);
            c.RA = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Runs an entity tied to the owner record at +140 and destroys it at once when the owner's
        /// +38 halfword is 0. Steps below 5 use the table at 2149056512 - 22840. Each path that
        /// keeps the entity ends by setting bytes +70 and +71 from +26. The handlers set up fields
        /// and speed, grow +26 toward 256 while printing +166, move along +8 while spinning +30 and
        /// sometimes spawning, then shrink +26 and count +124 down to DestroyEntity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w0_030(CpuContext c, IMemory m) {
            var ps = (PSMemory)m;

            c.SP = c.SP - 32;
            ps.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 24, c.RA);
            ps.WriteU32(c.SP + 20, c.S1);

            c.V0 = ps.ReadU32(c.S0 + 140);
            c.V0 = ps.ReadU16(c.V0 + 38);
            if (c.V0 == 0) {
                c.RA = 2149042352u;
                DestroyEntity_w0_030(c, m);
            } else {
                c.V1 = ps.ReadU16(c.S0 + 44);
                c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = c.V1 << 2;
                } else {
                    c.V0 = c.V1 << 2;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = ps.ReadU32(c.At - 22840);
                    uint b = c.V0;
                    if (b <= 2149042616u) {
                        if (b == 2149042404u) goto L0;
                        if (b == 2149042616u) goto L1;
                    } else {
                        if (b == 2149042868u) goto L2;
                        if (b == 2149043024u) goto L4;
                        if (b == 2149043088u) goto L5;
                    }
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;

                    // L0 sets +84 = 9, flags to 135266304, +25 = 7, and +26 = +28 = 32. +76 points
                    // at 2149056512 - 23276, or at -23224 when byte +48 is non-zero.
                    L0: ;
                    c.V0 = 9u;
                    ps.WriteU16(c.S0 + 84, (ushort)c.V0);
                    c.V0 = 135266304u;
                    ps.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = 7u;
                    c.V1 = ps.ReadU8(c.S0 + 48);
                    c.S1 = 32u;
                    ps.WriteU8(c.S0 + 25, (byte)c.V0);
                    c.V0 = 2149056512u;
                    c.V0 = c.V0 - 23276;
                    ps.WriteU16(c.S0 + 28, (ushort)c.S1);
                    ps.WriteU16(c.S0 + 26, (ushort)c.S1);
                    if (c.V1 == 0) {
                        ps.WriteU32(c.S0 + 76, c.V0);
                    } else {
                        ps.WriteU32(c.S0 + 76, c.V0);
                        c.V0 = 2149056512u;
                        c.V0 = c.V0 - 23224;
                        ps.WriteU32(c.S0 + 76, c.V0);
                    }

                    // Sets +36 to the 13308 halfword plus 8 and +20 to the opposite of the owner's
                    // +20, then passes 196608 | 32768 = 229376 to SetSpeedX_w0_030.
                    c.A0 = 196608u;
                    c.V0 = 2147942400u;
                    c.V0 = ps.ReadU16(c.V0 + 13308);
                    c.V1 = ps.ReadU32(c.S0 + 140);
                    c.V0 = c.V0 + 8;
                    ps.WriteU16(c.S0 + 36, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.V1 + 20);
                    c.A0 = c.A0 | 32768u;
                    c.V0 = c.V0 + 1;
                    c.V0 = c.V0 & 1u;
                    ps.WriteU16(c.S0 + 20, (ushort)c.V0);

                    c.RA = 2149042520u;
                    SetSpeedX_w0_030(c, m);

                    // Writes the same seven fields as SetWeaponProperties_w0_030 (with +64 = 20
                    // and +66 = 32) and subtracts 39 from +6. It then calls through -14332, sets
                    // +166 = 48, and advances +44.
                    c.V1 = ps.ReadU16(c.S0 + 6);
                    c.V0 = 20u;
                    ps.WriteU16(c.S0 + 64, (ushort)c.V0);
                    c.V0 = 2u;
                    ps.WriteU16(c.S0 + 60, (ushort)c.V0);
                    c.V0 = 4u;
                    ps.WriteU8(c.S0 + 73, (byte)c.V0);
                    c.V0 = 4u;
                    ps.WriteU16(c.S0 + 88, (ushort)c.V0);
                    c.V0 = 1u;
                    ps.WriteU16(c.S0 + 66, (ushort)c.S1);
                    ps.WriteU16(c.S0 + 106, (ushort)c.V0);
                    ps.WriteU16(c.S0 + 50, (ushort)0);
                    c.V1 = c.V1 - 39;
                    ps.WriteU16(c.S0 + 6, (ushort)c.V1);
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 14332);
                    c.A0 = c.S0;
                    c.RA = 2149042600u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                    c.V0 = ps.ReadU16(c.S0 + 44);
                    c.V1 = 48u;
                    ps.WriteU16(c.S0 + 166, (ushort)c.V1);
                    goto L3;

                    // L1: when the low three bits of the 14140 word are 0, SoTN_main.FntPrint gets
                    // A0 = 2149056512 - 22852 and A1 = +166. The function at -14248 then gets
                    // 1618, +166 and 0. +166 gains 8 up to 127: 48, 56, ..., 120, then 128 becomes
                    // 127.
                    L1: ;
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 14140);
                    c.V0 = c.V0 & 7u;
                    if (c.V0 == 0) {
                        c.A1 = (uint)(short)ps.ReadU16(c.S0 + 166);
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 - 22852;
                        c.RA = 2149042660u;
                        SoTN_main.FntPrint(c, m);
                        c.A0 = 1618u;
                        c.A1 = (uint)(short)ps.ReadU16(c.S0 + 166);
                        c.V0 = 2147745792u;
                        c.V0 = ps.ReadU32(c.V0 - 14248);
                        c.A2 = 0u;
                        c.RA = 2149042688u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                        c.V0 = ps.ReadU16(c.S0 + 166);
                        c.V0 = c.V0 + 8;
                        ps.WriteU16(c.S0 + 166, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
                        if (c.V0 != 0) c.V0 = 127u;
                        else {
                            c.V0 = 127u;
                            ps.WriteU16(c.S0 + 166, (ushort)c.V0);
                        }
                    }

                    // +30 gains 256 per call. +26 gains 2 with a cap of 256, and +28 follows it.
                    c.V1 = ps.ReadU16(c.S0 + 30);
                    c.V0 = ps.ReadU16(c.S0 + 26);
                    c.V1 = c.V1 + 256;
                    c.V0 = c.V0 + 2;
                    ps.WriteU16(c.S0 + 26, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                    if (c.V0 != 0) {
                        ps.WriteU16(c.S0 + 30, (ushort)c.V1);
                    } else {
                        ps.WriteU16(c.S0 + 30, (ushort)c.V1);
                        c.V0 = 256u;
                        ps.WriteU16(c.S0 + 26, (ushort)c.V0);
                    }

                    // When the owner's +80 is 32 and this entity's signed +82 is 1, the function
                    // at -14372 gets 1630. A zero byte +48 then destroys the entity; otherwise
                    // byte +24 = 80 and +44 advances.
                    c.V0 = ps.ReadU16(c.S0 + 26);
                    c.V1 = ps.ReadU32(c.S0 + 140);
                    ps.WriteU16(c.S0 + 28, (ushort)c.V0);
                    c.V1 = ps.ReadU16(c.V1 + 80);
                    c.V0 = 32u;
                    if (c.V1 != c.V0) {
                        c.V0 = 1u;
                        goto L7_saveAppear;
                    }
                    c.V0 = 1u;
                    c.V1 = (uint)(short)ps.ReadU16(c.S0 + 82);
                    if (c.V1 != c.V0) {
                        goto L7_saveAppear;
                    }
                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 14372);
                    c.A0 = 1630u;
                    c.RA = 2149042840u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps.ReadU8(c.S0 + 48);
                    if (c.V0 == 0) {
                        c.V1 = 80u;
                        goto L6_fallAfter;
                    }
                    c.V1 = 80u;
                    c.V0 = ps.ReadU16(c.S0 + 44);
                    ps.WriteU8(c.S0 + 24, (byte)c.V1);
                    goto L3;

                    // L2 adds +8 to +0, and adds 1024 to +30 when the low two bits of the 14140
                    // word are 0. On even 14140 values, a random bit decides whether to spawn
                    // through -14348 with A1 = 65572. A non-zero byte +72 advances +44.
                    L2: ;
                    c.V0 = ps.ReadU32(c.S0);
                    c.A0 = ps.ReadU32(c.S0 + 8);
                    c.V1 = 2147745792u;
                    c.V1 = ps.ReadU32(c.V1 - 14140);
                    c.V0 = c.V0 + c.A0;
                    c.V1 = c.V1 & 3u;
                    if (c.V1 != 0) {
                        ps.WriteU32(c.S0, c.V0);
                    } else {
                        ps.WriteU32(c.S0, c.V0);
                        c.V0 = ps.ReadU16(c.S0 + 30);
                        c.V0 = c.V0 + 1024;
                        ps.WriteU16(c.S0 + 30, (ushort)c.V0);
                    }

                    c.V0 = 2147745792u;
                    c.V0 = ps.ReadU32(c.V0 - 14140);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0) {
                        c.RA = 2149042948u;
                        SoTN_main.rand(c, m);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 == 0) {
                            c.A0 = c.S0;
                        } else {
                            c.A0 = c.S0;
                            c.A1 = 65536u;
                            c.A1 = c.A1 | 36u;
                            c.V0 = 2147745792u;
                            c.V0 = ps.ReadU32(c.V0 - 14348);
                            c.A2 = 0u;
                            c.RA = 2149042988u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        }
                    }

                    c.V0 = ps.ReadU8(c.S0 + 72);
                    if (c.V0 == 0) {
                        goto L7_saveAppear;
                    }
                    c.V0 = ps.ReadU16(c.S0 + 44);
                    L3: ;
                    c.V0 = c.V0 + 1;
                    ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                    goto L7_saveAppear;

                    // L4 takes 16 off +26 and copies it to +28. Once +26 is below 64, +60 and +84
                    // are cleared, +124 = 128, and +44 advances. Execution falls into L5 either
                    // way, so +124 also counts down here.
                    L4: ;
                    c.V1 = ps.ReadU16(c.S0 + 26);
                    c.V1 = c.V1 - 16;
                    ps.WriteU16(c.S0 + 26, (ushort)c.V1);
                    c.V0 = (uint)(short)ps.ReadU16(c.S0 + 26);
                    c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
                    if (c.V0 == 0) {
                        ps.WriteU16(c.S0 + 28, (ushort)c.V1);
                    } else {
                        ps.WriteU16(c.S0 + 28, (ushort)c.V1);
                        c.V0 = ps.ReadU16(c.S0 + 44);
                        c.V1 = 128u;
                        ps.WriteU16(c.S0 + 60, (ushort)0);
                        ps.WriteU16(c.S0 + 84, (ushort)0);
                        ps.WriteU16(c.S0 + 124, (ushort)c.V1);
                        c.V0 = c.V0 + 1;
                        ps.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }

                    // L5 counts +124 down, and the call that brings it to 0 destroys the entity.
                    L5: ;
                    c.V0 = ps.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 - 1;
                    ps.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0) {
                        goto L7_saveAppear;
                    }

                    L6_fallAfter: ;
                    c.A0 = c.S0;
                    c.RA = 2149043124u;
                    DestroyEntity_w0_030(c, m);
                    goto L8_epilog;
                }

                // Bytes +70 and +71 = 3 * (signed +26 >> 6), so 256 gives 12 and 32 gives 0.
                L7_saveAppear: ;
                c.V0 = ps.ReadU16(c.S0 + 26);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 22);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                ps.WriteU8(c.S0 + 70, (byte)c.V1);
                ps.WriteU8(c.S0 + 71, (byte)c.V1);
            }

            L8_epilog: ;
            c.RA = ps.ReadU32(c.SP + 24);
            c.S1 = ps.ReadU32(c.SP + 20);
            c.S0 = ps.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Empty body; it returns with all registers and memory unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w0_030(CpuContext c, IMemory m) { }

        /// <summary>
        /// Puts 30 in V0 and changes nothing else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w0_030(CpuContext c, IMemory m) {
            c.V0 = 30u;
        }

        /// <summary>
        /// Empty body, like func_ptr_80170014_w0_030; the members after it are empty too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w0_030(CpuContext c, IMemory m) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w0_030(CpuContext c, IMemory m) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w0_030(CpuContext c, IMemory m) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w0_030(CpuContext c, IMemory m) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w0_030(CpuContext c, IMemory m) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w0_030(CpuContext c, IMemory m) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w0_030(CpuContext c, IMemory m) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w0_030(CpuContext c, IMemory m) { }
    }
}
