/*
 * Runs entity routines over a MIPS-style register context (CpuContext) and a PSMemory view of
 * emulated memory. Arguments arrive in A0-A2 and results leave in V0. Methods that call out first
 * save RA and the S registers they use in a frame taken from SP, and restore them before
 * returning. Entities are memory records passed by pointer: the per-frame handlers step a state
 * counter in the halfword at +44, and leave through a dispatch to 0x8017E14C with the record in A0
 * when a test fails or a timer runs out. Most handlers copy from the record at 0x800733D8, gate on
 * the byte at 0x80073484 and the halfword at 0x80072F66, and pick variants from the shared word at
 * 0x8017E148. Calls go through Dispatcher.Call, to fixed addresses or to pointers read from memory
 * near 0x8003C7B4, or straight to SoTN_main helpers and func_15B000_8017B88C.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using Recompiled;
using System.Runtime.CompilerServices;
namespace Recompiled
{
    /// <summary>
    /// Holds no C# state of its own. Everything a method reads or leaves behind lives in the
    /// CpuContext registers or in emulated memory, so the methods interact only through those two.
    /// </summary>
    public static class SoTN_w1_049
    {
        /// <summary>
        /// Clears the record at A0. If bit 0x800000 of its word at +52 is set, it first calls the
        /// function pointer stored at 0x8003C7B4 with A0 = the record's word at +100, so that call
        /// sees the record still intact. It then zeroes 47 consecutive words (188 bytes) from the
        /// record's start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // 24-byte frame: S0 is saved at SP+16 and RA at SP+20, and the same two offsets are
            // read back at the end, so they must stay paired.
            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            // S0 keeps the record pointer because A0 is reloaded with the word at +100 for the
            // call; the pointer is copied back into A0 before clearing starts.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V0 = mem.ReadU32(c.S0 + 52u);
            // Only bit 23 (0x800000) of the word at +52 decides whether the callback runs; every
            // other bit of that word is ignored.
            c.V1 = 0x800000u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0)
            {
                c.V0 = 0x80040000u;
                // The callee address is read from memory at run time, so whatever pointer is
                // stored at 0x8003C7B4 when this runs is the one invoked.
                c.V0 = mem.ReadU32(c.V0 - 0x384Cu);
                c.A0 = mem.ReadU32(c.S0 + 100u);
                // RA is loaded with a return address before the dispatch, as before every
                // dispatched or direct call in this file, so the callee can save and restore it
                // like any return address.
                c.RA = 0x8017E184u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = c.S0;
            // V1 counts from 0 against A1 = 47 and each pass stores one zero word. Exactly 47
            // words are cleared, at offsets 0 through 184; any bytes of the record past offset 187
            // are left as they were.
            c.A1 = 47u;
            c.V1 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                mem.WriteU32(c.A0, 0u);
                c.V1 = c.V1 + 1u;
                // Signed compare; V1 only counts upward from 0 to 47, so the signedness never
                // changes the outcome.
                c.V0 = (int)c.V1 < (int)c.A1 ? 1u : 0u;
                if (c.V0 == 0) break;
                c.A0 = c.A0 + 4u;
            }
            // A0 ends at the record address plus 188, one word past the last cleared word.
            c.A0 = c.A0 + 4u;
            // RA and S0 are read back from the frame before SP is released, so the caller gets S0
            // unchanged.
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }

        /// <summary>
        /// Copies 384 halfwords (768 bytes) into slot N of a buffer at 0x8006EDCC. The source
        /// pointer is entry A0 of the word table at 0x8017E144, and N is the shared word at
        /// 0x8017E148; each slot is 768 bytes. It then passes a four-halfword descriptor on the
        /// stack, together with the buffer base, to SoTN_main.LoadImage. A zero table entry skips
        /// both the copy and the LoadImage call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // 32-byte frame: the descriptor occupies SP+16 to SP+23 and RA sits at SP+24.
            c.SP -= 32u;
            c.V1 = 0x80180000u;
            c.V1 = mem.ReadU32(c.V1 - 0x1EB8u);
            // A0 is a table index; shifting left by 2 turns it into a byte offset into the
            // 4-byte-entry table, so index 3 reads 0x8017E144 + 12.
            c.A0 = c.A0 << 2;
            mem.WriteU32(c.SP + 24u, c.RA);
            c.At = 0x80180000u;
            c.At = c.At + c.A0;
            c.A1 = mem.ReadU32(c.At - 0x1EBCu);
            // V0 = N*3*256 = N*768, the byte offset of slot N. For N = 1 the copy lands at
            // 0x8006EDCC + 0x300.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 8;
            c.V1 = 0x80070000u;
            c.V1 = c.V1 - 0x1234u;
            // A null source pointer means there is nothing to load: only the destination address
            // is formed, and the function returns without calling LoadImage.
            if (c.A1 == 0)
            {
                c.V1 = c.V0 + c.V1;
            }
            else
            {
                c.V1 = c.V0 + c.V1;
                c.A0 = 0u;
                // A0 counts copied halfwords and the loop stops right after the 384th. Source (A1)
                // and destination (V1) each advance by 2 per pass.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.A1);
                    c.A1 = c.A1 + 2u;
                    c.A0 = c.A0 + 1u;
                    mem.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = (int)c.A0 < 384 ? 1u : 0u;
                    if (c.V0 == 0) break;
                    c.V1 = c.V1 + 2u;
                }
                c.V1 = c.V1 + 2u;
                // The descriptor halfwords at SP+16, 18, 20 and 22 are 0, 0xF1, 0x100 and 3. The
                // product 0x100 times 3 is 768, twice the 384 halfwords just copied.
                c.V0 = 0x100u;
                mem.WriteU16(c.SP + 20u, (ushort)c.V0);
                c.V0 = 3u;
                mem.WriteU16(c.SP + 22u, (ushort)c.V0);
                c.V0 = 0xF1u;
                c.A0 = c.SP + 16u;
                // A1 is the buffer base, not the slot just written, so LoadImage receives the same
                // address for every N.
                c.A1 = 0x80070000u;
                c.A1 = c.A1 - 0x1234u;
                mem.WriteU16(c.SP + 16u, (ushort)0);
                mem.WriteU16(c.SP + 18u, (ushort)c.V0);
                c.RA = 0x8017E240u;
                // Called only on the non-null path; the null path never builds the descriptor.
                SoTN_main.LoadImage(c, m);
            }
            // Both branches meet here to restore RA and release the 32-byte frame.
            c.RA = mem.ReadU32(c.SP + 24u);
            c.SP += 32u;
        }

        /// <summary>
        /// Stores A0 into the record whose pointer sits at 0x8003C788: at +64 when the shared word
        /// at 0x8017E148 is zero, otherwise at +72. Zero and nonzero shared words therefore each
        /// write their own slot. No frame is needed because nothing is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3878u);
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 - 0x1EB8u);
            // Every nonzero shared word maps to the same +72 slot; only zero selects +64.
            if (c.V0 == 0)
            {
                c.V1 = c.V1 + 64u;
            }
            else
            {
                c.V1 = c.V1 + 64u;
                c.V1 = c.V1 + 8u;
            }
            mem.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Same as SetSpriteBank1 but with offsets +68 and +76, the word right after
        /// SetSpriteBank1's slot in each case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V1 = 0x80040000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3878u);
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 - 0x1EB8u);
            if (c.V0 == 0)
            {
                c.V1 = c.V1 + 68u;
            }
            else
            {
                c.V1 = c.V1 + 68u;
                c.V1 = c.V1 + 8u;
            }
            mem.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Writes the low byte of A0 into byte +172 of the record whose pointer is stored at
        /// 0x8006C3B8, then zeroes that record's halfwords at +82 and +80. Only the low 8 bits of
        /// A0 are kept, so 0x1234 stores 0x34.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponAnimation_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            mem.WriteU8(c.V0 + 172u, (byte)c.A0);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            mem.WriteU16(c.V0 + 82u, (ushort)0);
            mem.WriteU16(c.V0 + 80u, (ushort)0);
        }

        /// <summary>
        /// Moves the signed word at +8 of the record pointed to by 0x8006C3B8 toward zero by A0,
        /// clamping at zero instead of crossing it. With -0x3000 and A0 = 0x2000 it becomes
        /// -0x1000. With -0x1000 the sum is +0x1000, which overshoots, so 0 is stored. Zero itself
        /// takes the non-negative path, where 0 - A0 is negative for any positive A0 and is clamped
        /// to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateX_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.V0 = mem.ReadU32(c.V1 + 8u);
            // The sign picks the direction: negative values get A0 added, while zero and positive
            // values get A0 subtracted.
            if ((int)c.V0 < 0)
            {
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= 0)
                {
                    mem.WriteU32(c.V1 + 8u, c.V0);
                    return;
                }
                // The overshooting sum is written and then immediately replaced by zero, so only
                // the zero remains in memory.
                mem.WriteU32(c.V1 + 8u, c.V0);
                mem.WriteU32(c.V1 + 8u, 0u);
                return;
            }
            // With 0x5000 and A0 = 0x2000 this gives 0x3000, which is non-negative and stored as
            // is.
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                mem.WriteU32(c.V1 + 8u, c.V0);
                return;
            }
            mem.WriteU32(c.V1 + 8u, c.V0);
            mem.WriteU32(c.V1 + 8u, 0u);
        }

        /// <summary>
        /// Same clamp-to-zero step as DecelerateX, applied to the word at +12 of the same record
        /// instead of +8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DecelerateY_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
            c.V0 = mem.ReadU32(c.V1 + 12u);
            if ((int)c.V0 < 0)
            {
                c.V0 = c.A0 + c.V0;
                if ((int)c.V0 <= 0)
                {
                    mem.WriteU32(c.V1 + 12u, c.V0);
                    return;
                }
                mem.WriteU32(c.V1 + 12u, c.V0);
                mem.WriteU32(c.V1 + 12u, 0u);
                return;
            }
            c.V0 = c.V0 - c.A0;
            if ((int)c.V0 >= 0)
            {
                mem.WriteU32(c.V1 + 12u, c.V0);
                return;
            }
            mem.WriteU32(c.V1 + 12u, c.V0);
            mem.WriteU32(c.V1 + 12u, 0u);
        }

        /// <summary>
        /// Writes A0 to the word at +8 of the record pointed to by 0x8006C3B8. It is negated first
        /// when that record's halfword at +20 equals 1, so 0x18000 becomes 0xFFFE8000. Any other
        /// value at +20, including 0, leaves A0's sign alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.A1 = 0x80070000u;
            c.A1 = mem.ReadU32(c.A1 - 0x3C48u);
            c.V1 = mem.ReadU16(c.A1 + 20u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                // Two's-complement negation by subtracting from zero.
                c.A0 = 0u - c.A0;
            }
            mem.WriteU32(c.A1 + 8u, c.A0);
        }

        /// <summary>
        /// Acts only on A0 = 0 or 1. For 0 it dispatches to 0x8017E14C with A0 = 0x80073F98. For 1
        /// it does the same only if the halfword at 0x80072F68 is nonzero, and then clears that
        /// halfword, so a second call with 1 does nothing. Any other A0 fails both tests and just
        /// returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            // RA is stored in both arms, so the frame slot is filled whichever way the test goes.
            if (c.S0 != 0)
            {
                mem.WriteU32(c.SP + 20u, c.RA);
            }
            else
            {
                mem.WriteU32(c.SP + 20u, c.RA);
                c.A0 = 0x80070000u;
                c.A0 = c.A0 + 0x3F98u;
                c.RA = 0x8017E3A4u;
                Dispatcher.Call(c, m, 0x8017E14Cu);
            }
            c.V0 = 1u;
            if (c.S0 == c.V0)
            {
                c.S0 = 0x80070000u;
                c.S0 = c.S0 + 0x2F68u;
                c.V0 = mem.ReadU16(c.S0);
                if (c.V0 != 0)
                {
                    c.A0 = 0x80070000u;
                    c.A0 = c.A0 + 0x3F98u;
                    c.RA = 0x8017E3D8u;
                    Dispatcher.Call(c, m, 0x8017E14Cu);
                    // The halfword is cleared only after the dispatch returns, so it still reads
                    // nonzero during that call.
                    mem.WriteU16(c.S0, (ushort)0);
                }
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }

        /// <summary>
        /// Fills a 56-byte buffer at SP+16 by calling the pointer stored at 0x8003C7D0. The call
        /// gets A0 = the shared word at 0x8017E148, A1 = the buffer and A2 = the signed halfword at
        /// +174 of the record in A0. The mode in A1 then decides what is copied: modes 0 and 1 copy
        /// seven fields and call the pointer at 0x8003C804 on the record; mode 2 copies only +64;
        /// negative or larger modes copy nothing. Last, a record whose +60 equals 4 gets 0xFF at
        /// +64.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            // 88-byte frame: buffer at SP+16 to SP+71, then S0 at +72, S1 at +76 and RA at +80.
            c.SP -= 88u;
            mem.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            c.A0 = 0x80180000u;
            c.A0 = mem.ReadU32(c.A0 - 0x1EB8u);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3830u);
            mem.WriteU32(c.SP + 76u, c.S1);
            // S1 keeps the mode because A1 is reused for the buffer pointer passed to the fill
            // call.
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 80u, c.RA);
            // Sign-extended, so 0xFFFF at +174 reaches the fill call as -1.
            c.A2 = (uint)(short)mem.ReadU16(c.S0 + 174u);
            c.A1 = c.SP + 16u;
            c.RA = 0x8017E424u;
            Dispatcher.Call(c, m, c.V0);
            // Signed test: a negative mode skips every copy and leaves only the final +60 check.
            if ((int)c.S1 < 0)
            {
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.S1 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 2u;
                    // Buffer-to-record map, with buf = SP+16: buf+8 to +64, buf+12 to +66, buf+40
                    // to +60, byte buf+26 to +73, buf+38 to +88, buf+42 to +106, buf+48 to +50.
                    // func_ptr_80170004 copies the same seven record fields from a parent record.
                    c.V0 = mem.ReadU16(c.SP + 24u);
                    mem.WriteU16(c.S0 + 64u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 28u);
                    mem.WriteU16(c.S0 + 66u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 56u);
                    mem.WriteU16(c.S0 + 60u, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.SP + 42u);
                    mem.WriteU8(c.S0 + 73u, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 54u);
                    mem.WriteU16(c.S0 + 88u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 58u);
                    mem.WriteU16(c.S0 + 106u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.SP + 64u);
                    mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    // Called after the copies, so the callee sees the record with its new fields.
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x37FCu);
                    c.A0 = c.S0;
                    c.RA = 0x8017E4ACu;
                    Dispatcher.Call(c, m, c.V0);
                }
                else
                {
                    c.V0 = 2u;
                    // Mode 2 updates +64 from buf+8 alone; modes 3 and up leave the record
                    // untouched.
                    if (c.S1 == c.V0)
                    {
                        c.V0 = mem.ReadU16(c.SP + 24u);
                        mem.WriteU16(c.S0 + 64u, (ushort)c.V0);
                    }
                }
            }
            // Reads the record itself. In modes 0 and 1 this is the value just copied from buf+40;
            // in other modes it is whatever +60 already held.
            c.V1 = mem.ReadU16(c.S0 + 60u);
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                c.V0 = 0xFFu;
            }
            else
            {
                c.V0 = 0xFFu;
                // 0xFF overrides anything +64 received above.
                mem.WriteU16(c.S0 + 64u, (ushort)c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 80u);
            c.S1 = mem.ReadU32(c.SP + 76u);
            c.S0 = mem.ReadU32(c.SP + 72u);
            c.SP += 88u;
        }

        /// <summary>
        /// Per-frame update for the record at A0. It mirrors the record at 0x800733D8 into it, then
        /// picks a 16-byte descriptor by the record's subtype. The record stays alive only while
        /// three tests pass: the byte at 0x80073484 is inside the descriptor's seven-value window,
        /// the halfword at 0x80072F66 is nonzero, and the pointer at 0x8003C814 returns
        /// non-negative. Otherwise it is dispatched to 0x8017E14C. Step 0 at +44 runs one-time
        /// setup; live frames copy more mirrored fields and may fire calls when 0x80073428 turns 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 + 0x33D8u);
            // 40-byte frame saving S0-S3 and RA; both exit paths restore them at L_Return.
            c.SP -= 40u;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 32u, c.RA);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 16u, c.S0);
            // Words 0x800733D8 and 0x800733DC go to +0 and +4. Each global read in this method
            // sits at the same distance from 0x800733D8 as the field it feeds: 0x800733EC is +20,
            // 0x800733F1 is +25, 0x800733FC is +36 (less 2), and 0x80073484 is +172. The record
            // therefore tracks that one field by field.
            mem.WriteU32(c.S1, c.V0);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 + 0x33DCu);
            mem.WriteU32(c.S1 + 4u, c.V0);
            c.V0 = mem.ReadU16(c.S1 + 48u);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 0x33ECu);
            // Subtype = bits 8-14 of the halfword at +48. For 0x8305: 0x8305 & 0x7FFF = 0x0305,
            // and >> 8 gives 3.
            c.V0 = c.V0 & 0x7FFFu;
            c.V0 = c.V0 >> 8;
            c.S0 = c.V0;
            mem.WriteU16(c.S1 + 20u, (ushort)c.V1);
            c.V1 = c.S0 << 4;
            c.V0 = 0x80180000u;
            c.V0 = c.V0 - 0x2004u;
            // S2 = 0x8017DFFC + subtype*16, one 16-byte descriptor per subtype; subtype 3 uses
            // 0x8017E02C.
            c.S2 = c.V1 + c.V0;
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU8(c.A0 + 0x3484u);
            c.V1 = mem.ReadU8(c.S2 + 12u);
            // Window test of the byte at 0x80073484 against descriptor byte +12, the base. A byte
            // below the base, or at base+7 or above, sends the record to the destroy path. With
            // base 65, only values 65 to 71 pass.
            c.V0 = c.A0 < c.V1 ? 1u : 0u;
            if (c.V0 != 0)
            {
                // S3 keeps the subtype for the checks after setup, because S0 is reused as a
                // pointer in the subtype-3 branch.
                c.S3 = c.S0;
            }
            else
            {
                c.S3 = c.S0;
                c.V0 = c.V1 + 7u;
                c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU16(c.V0 + 0x2F66u);
                    // A zero halfword at 0x80072F66 destroys the record even when the byte is
                    // inside the window.
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16(c.S1 + 44u);
                        // Setup runs only while +44 is 0 and ends by incrementing it, so it
                        // happens once per record.
                        if (c.V0 == 0)
                        {
                            c.A0 = 0x80180000u;
                            c.A0 = c.A0 - 0x2FC0u;
                            c.RA = 0x8017E5B0u;
                            Dispatcher.Call(c, m, 0x8017E250u);
                            c.V1 = 0x80180000u;
                            c.V1 = mem.ReadU32(c.V1 - 0x1EB8u);
                            // The halfword stores put 0x8010, 0x110 and 0x64 into +84, +22 and
                            // +90; the upper bits of 0xFFFF8010 are dropped. A nonzero shared word
                            // at 0x8017E148 then adds 2 to +84 and +90 and 24 to +22.
                            c.V0 = 0xFFFF8010u;
                            mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
                            c.V0 = 0x110u;
                            mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
                            c.V0 = 0x64u;
                            if (c.V1 == 0)
                            {
                                mem.WriteU16(c.S1 + 90u, (ushort)c.V0);
                            }
                            else
                            {
                                mem.WriteU16(c.S1 + 90u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S1 + 84u);
                                c.V1 = mem.ReadU16(c.S1 + 90u);
                                c.V0 = c.V0 + 2u;
                                mem.WriteU16(c.S1 + 84u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S1 + 22u);
                                c.V1 = c.V1 + 2u;
                                mem.WriteU16(c.S1 + 90u, (ushort)c.V1);
                                c.V0 = c.V0 + 24u;
                                mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
                            }
                            // The descriptor halfword at +8 is added on top of +22. With a nonzero
                            // shared word and 5 in the descriptor: 0x110 + 24 + 5 = 0x12D.
                            c.V1 = mem.ReadU16(c.S1 + 22u);
                            c.A0 = mem.ReadU16(c.S2 + 8u);
                            c.V0 = 0x60000u;
                            mem.WriteU32(c.S1 + 52u, c.V0);
                            c.V1 = c.V1 + c.A0;
                            mem.WriteU16(c.S1 + 22u, (ushort)c.V1);
                            c.V0 = 0x80070000u;
                            c.V0 = mem.ReadU16(c.V0 + 0x33FCu);
                            c.V1 = 0x30u;
                            mem.WriteU8(c.S1 + 24u, (byte)c.V1);
                            c.V0 = c.V0 - 2u;
                            mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
                            c.V0 = 1u;
                            // Subtype 1 makes one call and subtype 3 makes two, through the
                            // pointer at 0x8003C7F4. Each call gets A0 = record, A2 = 0 and A1 =
                            // ((shared word + 1) << 12) combined with a code. Subtype 1 ORs in
                            // 0x5B, so shared word 0 gives 0x105B.
                            if (c.S0 != c.V0)
                            {
                                c.V0 = 3u;
                            }
                            else
                            {
                                c.V0 = 3u;
                                c.A0 = c.S1;
                                c.A2 = 0u;
                                c.A1 = 0x80180000u;
                                c.A1 = mem.ReadU32(c.A1 - 0x1EB8u);
                                c.V0 = 0x80040000u;
                                c.V0 = mem.ReadU32(c.V0 - 0x380Cu);
                                c.A1 = c.A1 + 1u;
                                c.A1 = c.A1 << 12;
                                c.A1 = c.A1 | 0x5Bu;
                                c.RA = 0x8017E65Cu;
                                Dispatcher.Call(c, m, c.V0);
                                c.V0 = 3u;
                            }
                            if (c.S0 != c.V0)
                            {
                                c.A0 = c.S1;
                            }
                            else
                            {
                                // S0 is overwritten with the pointer's address so both calls
                                // reload the pointer from memory; from here on the subtype
                                // survives only in S3.
                                c.A0 = c.S1;
                                c.A2 = 0u;
                                c.S0 = 0x80040000u;
                                c.S0 = c.S0 - 0x380Cu;
                                c.A1 = 0x80180000u;
                                c.A1 = mem.ReadU32(c.A1 - 0x1EB8u);
                                c.V0 = mem.ReadU32(c.S0);
                                c.A1 = c.A1 + 1u;
                                c.A1 = c.A1 << 12;
                                // The first call ORs in 0x5F, so shared word 1 gives 0x205F. The
                                // second call adds 0x10040 with +, so shared word 0 gives 0x1000 +
                                // 0x10040 = 0x11040.
                                c.A1 = c.A1 | 0x5Fu;
                                c.RA = 0x8017E690u;
                                Dispatcher.Call(c, m, c.V0);
                                c.V1 = 0x10000u;
                                c.V1 = c.V1 | 0x40u;
                                c.A0 = c.S1;
                                c.A2 = 0u;
                                c.A1 = 0x80180000u;
                                c.A1 = mem.ReadU32(c.A1 - 0x1EB8u);
                                c.V0 = mem.ReadU32(c.S0);
                                c.A1 = c.A1 + 1u;
                                c.A1 = c.A1 << 12;
                                c.A1 = c.A1 + c.V1;
                                c.RA = 0x8017E6BCu;
                                Dispatcher.Call(c, m, c.V0);
                                c.A0 = c.S1;
                            }
                            c.A1 = 0u;
                            c.RA = 0x8017E6C8u;
                            // Both subtype paths meet here: dispatch to 0x8017E3F0 with A0 =
                            // record and A1 = 0.
                            Dispatcher.Call(c, m, 0x8017E3F0u);
                            c.V0 = mem.ReadU16(c.S1 + 44u);
                            c.At = 0x80180000u;
                            // Clearing the stored copy at 0x8017F8CC lets the edge check further
                            // down fire on the first live frame if 0x80073428 is already 1.
                            mem.WriteU32(c.At - 0x734u, 0u);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                        }
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU8(c.V0 + 0x3484u);
                        c.V1 = mem.ReadU8(c.S2 + 12u);
                        // Byte +172 gets the position inside the window: byte 68 with base 65
                        // stores 3.
                        c.V0 = c.V0 - c.V1;
                        mem.WriteU8(c.S1 + 172u, (byte)c.V0);
                        c.V1 = 0x80070000u;
                        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 0x342Au);
                        c.V0 = 1u;
                        // When 0x8007342A reads 1 (sign-extended) and 0x80073428 equals descriptor
                        // byte +13, the pointer at 0x8003C7DC is called with A0 = descriptor
                        // halfword +10.
                        if (c.V1 == c.V0)
                        {
                            c.V1 = 0x80070000u;
                            c.V1 = mem.ReadU16(c.V1 + 0x3428u);
                            c.V0 = mem.ReadU8(c.S2 + 13u);
                            if (c.V1 == c.V0)
                            {
                                c.A0 = mem.ReadU16(c.S2 + 10u);
                                c.V0 = 0x80040000u;
                                c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                                c.RA = 0x8017E738u;
                                Dispatcher.Call(c, m, c.V0);
                            }
                        }
                        // Descriptor words +4 and +0 go in A0 and A1. A negative signed result
                        // destroys the record; zero or positive keeps it live for this frame.
                        c.A0 = mem.ReadU32(c.S2 + 4u);
                        c.A1 = mem.ReadU32(c.S2);
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x37ECu);
                        c.RA = 0x8017E754u;
                        Dispatcher.Call(c, m, c.V0);
                        if ((int)c.V0 >= 0) goto L_Active;
                    }
                }
            }
            // Shared exit for every failed test: dispatch to 0x8017E14C with the record, skipping
            // the mirrored-field copies at the end.
            c.A0 = c.S1;
            c.RA = 0x8017E764u;
            Dispatcher.Call(c, m, 0x8017E14Cu);
            goto L_Return;
        L_Active:
            c.V0 = 0x80180000u;
            c.V0 = mem.ReadU32(c.V0 - 0x734u);
            if (c.V0 != 0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU16(c.A0 + 0x3428u);
                if (c.A0 != c.V0)
                {
                    c.V1 = c.S3;
                }
                else
                {
                    c.V1 = c.S3;
                    if (c.V1 == c.A0)
                    {
                        c.A2 = 0u;
                    }
                    else
                    {
                        c.A2 = 0u;
                        c.V0 = 3u;
                        // Subtypes other than 1 and 3 jump ahead with V0 = 2, so only subtype 2
                        // matches the second test.
                        if (c.V1 != c.V0)
                        {
                            c.V0 = 2u;
                            goto L_CheckSecond;
                        }
                        c.V0 = 2u;
                    }
                    c.A0 = c.S1;
                    c.A1 = 0x80180000u;
                    c.A1 = mem.ReadU32(c.A1 - 0x1EB8u);
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x380Cu);
                    c.A1 = c.A1 + 1u;
                    c.A1 = c.A1 << 12;
                    c.A1 = c.A1 | 0x5Du;
                    c.RA = 0x8017E7CCu;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                    c.A0 = 0x65Bu;
                    c.RA = 0x8017E7E0u;
                    Dispatcher.Call(c, m, c.V0);
                    // After the subtype 1 or 3 calls, V1 is reset to the subtype, which is not 2,
                    // so the second block is skipped.
                    c.V1 = c.S3;
                    c.V0 = 2u;
                L_CheckSecond:
                    if (c.V1 != c.V0)
                    {
                        c.V1 = 0x10000u;
                    }
                    else
                    {
                        c.V1 = 0x10000u;
                        c.V1 = c.V1 | 0x5Du;
                        c.A0 = c.S1;
                        c.A2 = 0u;
                        c.A1 = 0x80180000u;
                        c.A1 = mem.ReadU32(c.A1 - 0x1EB8u);
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x380Cu);
                        c.A1 = c.A1 + 1u;
                        c.A1 = c.A1 << 12;
                        c.A1 = c.A1 + c.V1;
                        c.RA = 0x8017E81Cu;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3824u);
                        c.A0 = 0x65Bu;
                        c.RA = 0x8017E830u;
                        Dispatcher.Call(c, m, c.V0);
                    }
                }
            }
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x3428u);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU8(c.V1 + 0x33F1u);
            c.At = 0x80180000u;
            // Saves the current value of 0x80073428 for the next frame's edge check. This runs on
            // every live frame, whether or not the calls fired.
            mem.WriteU32(c.At - 0x734u, c.V0);
            // Last mirrored fields: byte +25 from 0x800733F1, +28 from 0x800733F4, +34 from
            // 0x800733FA.
            mem.WriteU8(c.S1 + 25u, (byte)c.V1);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x33F4u);
            mem.WriteU16(c.S1 + 28u, (ushort)c.V0);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x33FAu);
            mem.WriteU16(c.S1 + 34u, (ushort)c.V0);
        L_Return:
            c.RA = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 40u;
        }

        /// <summary>
        /// Places the record at A0 relative to the record at 0x800733D8 and writes a scaled offset
        /// pair to A1. T0 = byte at 0x80073484 minus 65 selects an 8-byte entry at 0x8017E03C.
        /// Entry halfwords +0 and +2 offset the record's +2 and +6 from 0x800733DA and 0x800733DE.
        /// Signed halfwords +4 and +6 are scaled into A1[0] and A1[1]: by 3/4 when A2 is nonzero,
        /// by 2/3 when A2 is zero. A nonzero halfword at 0x800733EC subtracts the X offset and
        /// negates A1[0].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_15B000_8017B88C_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24u;
            c.T1 = c.A0;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU8(c.V0 + 0x3484u);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 0x33ECu);
            // Direction test: zero adds the table X offset; nonzero subtracts it and flips the
            // sign of the scaled X.
            if (c.V1 == 0)
            {
                c.T0 = c.V0 - 65u;
            }
            else
            {
                c.T0 = c.V0 - 65u;
                // T0 << 3 is the entry's byte offset; T0 = 2 (byte 67) selects 0x8017E04C.
                c.A3 = c.T0 << 3;
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 0x33DAu);
                c.At = 0x80180000u;
                c.At = c.At + c.A3;
                c.V1 = mem.ReadU16(c.At - 0x1FC4u);
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.T1 + 2u, (ushort)c.V0);
                c.V0 = 0x80180000u;
                c.V0 = c.V0 - 0x1FC4u;
                if (c.A2 != 0)
                {
                    c.V0 = c.V0 + c.A3;
                    // 3/4 of the signed value, rounded toward zero: 3x gets 3 added when negative
                    // before the arithmetic shift by 2. x = 12 gives 9; x = -10 gives (-30 + 3) >>
                    // 2 = -7.
                    c.V1 = (uint)(short)mem.ReadU16(c.V0 + 4u);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    if ((int)c.V0 < 0)
                    {
                        c.V0 = c.V0 + 3u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = 0u - c.V0;
                    goto L_StoreX;
                }
                // 2/3 of the signed value: 2x times 0x55555556, keeping the high word and
                // subtracting the sign bit, is 2x / 3 truncated toward zero. x = 12 gives 8; x =
                // -7 gives high word -5, minus -1, so -4.
                c.A0 = 0x55550000u;
                c.V0 = c.V0 + c.A3;
                c.V1 = (uint)(short)mem.ReadU16(c.V0 + 4u);
                c.A0 = c.A0 | 0x5556u;
                c.V1 = c.V1 << 1;
                long r0 = (long)(int)c.V1 * (long)(int)c.A0;
                c.LO = (uint)r0;
                c.HI = (uint)(r0 >> 32);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.HI;
                c.V0 = c.V0 - c.V1;
                c.V0 = 0u - c.V0;
                goto L_StoreX;
            }
            c.A3 = c.T0 << 3;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x33DAu);
            c.At = 0x80180000u;
            c.At = c.At + c.A3;
            c.V1 = mem.ReadU16(c.At - 0x1FC4u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.T1 + 2u, (ushort)c.V0);
            c.V0 = 0x80180000u;
            c.V0 = c.V0 - 0x1FC4u;
            if (c.A2 == 0)
            {
                c.A0 = 0x55550000u;
            }
            else
            {
                c.A0 = 0x55550000u;
                c.V0 = c.V0 + c.A3;
                c.V1 = (uint)(short)mem.ReadU16(c.V0 + 4u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 3u;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                goto L_StoreX;
            }
            c.V0 = c.V0 + c.A3;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 4u);
            c.A0 = c.A0 | 0x5556u;
            c.V1 = c.V1 << 1;
            long r1 = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)r1;
            c.HI = (uint)(r1 >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = c.V0 - c.V1;
        // The X half of the output is stored. The Y half below repeats the same two scalings with
        // entry fields +2 and +6 and never negates.
        L_StoreX:
            mem.WriteU16(c.A1, (ushort)c.V0);
            c.A3 = c.T0 << 3;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x33DEu);
            c.At = 0x80180000u;
            c.At = c.At + c.A3;
            c.V1 = mem.ReadU16(c.At - 0x1FC2u);
            c.V0 = c.V0 + c.V1;
            // The record's +6 is always the base Y plus the table offset; the facing test does not
            // apply to Y.
            mem.WriteU16(c.T1 + 6u, (ushort)c.V0);
            c.V0 = 0x80180000u;
            c.V0 = c.V0 - 0x1FC2u;
            if (c.A2 == 0)
            {
                c.A0 = 0x55550000u;
            }
            else
            {
                c.A0 = 0x55550000u;
                c.V0 = c.V0 + c.A3;
                c.V1 = (uint)(short)mem.ReadU16(c.V0 + 4u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 3u;
                }
                c.V0 = (uint)((int)c.V0 >> 2);
                goto L_StoreY;
            }
            c.V0 = c.V0 + c.A3;
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 4u);
            c.A0 = c.A0 | 0x5556u;
            c.V1 = c.V1 << 1;
            long r2 = (long)(int)c.V1 * (long)(int)c.A0;
            c.LO = (uint)r2;
            c.HI = (uint)(r2 >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = c.HI;
            c.V0 = c.V0 - c.V1;
        L_StoreY:
            mem.WriteU16(c.A1 + 2u, (ushort)c.V0);
            c.SP += 24u;
        }

        /// <summary>
        /// Per-frame update for a record that circles an offset point. It lives only while the byte
        /// at 0x80073484 is within 65..71 and the halfword at 0x80072F66 is nonzero; otherwise it
        /// is dispatched to 0x8017E14C. Step 0 copies fields from the parent at +140 and sets
        /// radius 64 and timer 40. Step 1 shrinks the radius and turns the angle until the timer
        /// falls to 16. Every live frame places the record on a circle around a point offset from
        /// 0x800733DA/0x800733DE.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU8(c.V0 + 0x3484u);
            c.SP -= 64u;
            mem.WriteU32(c.SP + 32u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 56u, c.RA);
            mem.WriteU32(c.SP + 52u, c.S7);
            mem.WriteU32(c.SP + 48u, c.S6);
            mem.WriteU32(c.SP + 44u, c.S5);
            mem.WriteU32(c.SP + 40u, c.S4);
            mem.WriteU32(c.SP + 36u, c.S3);
            mem.WriteU32(c.SP + 28u, c.S1);
            // Subtract-then-unsigned-compare range check: 65..71 become 0..6 and pass. 64 wraps to
            // 0xFFFFFFFF and fails, as does 72.
            c.V0 = c.V0 - 65u;
            c.V0 = (c.V0 < 7u) ? 1u : 0u;
            if (c.V0 == 0)
            {
                mem.WriteU32(c.SP + 24u, c.S0);
            }
            else
            {
                mem.WriteU32(c.SP + 24u, c.S0);
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 0x2F66u);
                if (c.V0 != 0)
                {
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU16(c.V0 + 0x33ECu);
                    // A2 = low byte of +48; it seeds the angle as A2 << 9 and gates the timer call
                    // in step 1.
                    c.A2 = mem.ReadU8(c.S2 + 48u);
                    if (c.V0 == 0)
                    {
                        c.A0 = 0xCu;
                    }
                    else
                    {
                        // Centre X is 0x800733DA + 12, or - 12 when the halfword at 0x800733EC is
                        // nonzero.
                        c.A0 = 0xCu;
                        c.A0 = 0xFFFFFFF4u;
                    }
                    c.A1 = 0x80070000u;
                    c.A1 = mem.ReadU16(c.A1 + 0x33DEu);
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU16(c.V1 + 0x33DAu);
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU8(c.V0 + 0x33F1u);
                    // Centre Y is 0x800733DE - 26, or - 31 when bit 1 of the byte at 0x800733F1 is
                    // set.
                    c.S6 = c.A1 - 26u;
                    c.V1 = c.A0 + c.V1;
                    c.V0 = c.V0 & 2u;
                    if (c.V0 == 0)
                    {
                        c.S7 = c.V1;
                    }
                    else
                    {
                        c.S7 = c.V1;
                        c.S6 = c.A1 - 31u;
                    }
                    c.V1 = mem.ReadU16(c.S2 + 44u);
                    if (c.V1 == 0)
                    {
                        c.V0 = 1u;
                    }
                    else
                    {
                        c.V0 = 1u;
                        // Steps other than 0 and 1 skip straight to positioning.
                        if (c.V1 != c.V0) goto L_Orbit;
                        goto L_Shrink;
                    }
                    c.V0 = 9u;
                    mem.WriteU16(c.S2 + 84u, (ushort)c.V0);
                    c.V0 = 0x80180000u;
                    c.V0 = c.V0 - 0x1F8Cu;
                    mem.WriteU32(c.S2 + 76u, c.V0);
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU16(c.V1 + 0x33FCu);
                    c.V0 = 1u;
                    mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
                    c.V0 = 0x160000u;
                    mem.WriteU32(c.S2 + 52u, c.V0);
                    c.V0 = 4u;
                    mem.WriteU8(c.S2 + 25u, (byte)c.V0);
                    // Angle +128 = seed << 9 and +30 = angle - 1024; seed 3 gives 1536 and 512.
                    c.V0 = c.A2 << 9;
                    mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
                    c.V0 = c.V0 - 1024u;
                    mem.WriteU16(c.S2 + 30u, (ushort)c.V0);
                    // The parent pointer at +140 is reloaded before each read. The seven fields
                    // copied are the set SetWeaponProperties fills from its buffer, and the same
                    // 0x8003C804 pointer is then called on the record.
                    c.V0 = mem.ReadU32(c.S2 + 140u);
                    c.V1 = c.V1 + 2u;
                    mem.WriteU16(c.S2 + 36u, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.V0 + 64u);
                    c.V1 = mem.ReadU32(c.S2 + 140u);
                    mem.WriteU16(c.S2 + 64u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.V1 + 66u);
                    c.V1 = mem.ReadU32(c.S2 + 140u);
                    mem.WriteU16(c.S2 + 66u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.V1 + 60u);
                    c.V1 = mem.ReadU32(c.S2 + 140u);
                    mem.WriteU16(c.S2 + 60u, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.V1 + 73u);
                    c.V1 = mem.ReadU32(c.S2 + 140u);
                    mem.WriteU8(c.S2 + 73u, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.V1 + 88u);
                    c.V1 = mem.ReadU32(c.S2 + 140u);
                    mem.WriteU16(c.S2 + 88u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.V1 + 106u);
                    c.V1 = mem.ReadU32(c.S2 + 140u);
                    mem.WriteU16(c.S2 + 106u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.V1 + 50u);
                    // S5 = 0 marks a frame with no +30 update during positioning; only the step-1
                    // code sets it to 1.
                    c.S5 = 0u;
                    mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x37FCu);
                    c.A0 = c.S2;
                    c.RA = 0x8017EBBCu;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 6u;
                    mem.WriteU8(c.S2 + 70u, (byte)c.V0);
                    mem.WriteU8(c.S2 + 71u, (byte)c.V0);
                    c.V0 = 0x40u;
                    // Radius +126 starts at 0x40 (64) and timer +124 at 0x28 (40). +16 and +18 are
                    // zeroed and the step advances to 1.
                    mem.WriteU16(c.S2 + 126u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 44u);
                    c.V1 = 0x28u;
                    mem.WriteU16(c.S2 + 16u, (ushort)0);
                    mem.WriteU16(c.S2 + 18u, (ushort)0);
                    mem.WriteU16(c.S2 + 124u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    goto L_Orbit;
                L_Shrink:
                    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 126u);
                    c.S3 = mem.ReadU16(c.S2 + 126u);
                    c.V0 = (int)c.V0 < 8 ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.S5 = 1u;
                    }
                    else
                    {
                        c.S5 = 1u;
                        c.V0 = c.S3 - 3u;
                        mem.WriteU16(c.S2 + 126u, (ushort)c.V0);
                    }
                    c.V0 = mem.ReadU16(c.S2 + 124u);
                    c.V1 = 0x18u;
                    c.V0 = c.V0 - 1u;
                    // The timer drops by 1 each step-1 frame. When it equals exactly 24 (16 frames
                    // in) and the seed is 0, the 0x8003C7F4 pointer is called with code | 0x40.
                    mem.WriteU16(c.S2 + 124u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 == c.V1)
                    {
                        if (c.A2 != 0)
                        {
                            c.A0 = c.S2;
                        }
                        else
                        {
                            c.A0 = c.S2;
                            c.A2 = 0u;
                            c.A1 = 0x80180000u;
                            c.A1 = mem.ReadU32(c.A1 - 0x1EB8u);
                            c.V0 = 0x80040000u;
                            c.V0 = mem.ReadU32(c.V0 - 0x380Cu);
                            c.A1 = c.A1 + 1u;
                            c.A1 = c.A1 << 12;
                            c.A1 = c.A1 | 0x40u;
                            c.RA = 0x8017EC58u;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    c.V0 = mem.ReadU16(c.S2 + 128u);
                    c.V1 = (uint)(short)mem.ReadU16(c.S2 + 124u);
                    // The angle drops by 32 per frame. Once the signed timer is 16 or less (the
                    // 24th frame of step 1), the record is destroyed instead of being
                    // repositioned.
                    c.V0 = c.V0 - 32u;
                    c.V1 = (int)c.V1 < 17 ? 1u : 0u;
                    if (c.V1 == 0)
                    {
                        mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
                        goto L_Orbit;
                    }
                    mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
                }
            }
            c.A0 = c.S2;
            c.RA = 0x8017EC78u;
            Dispatcher.Call(c, m, 0x8017E14Cu);
            goto L_Return;
        L_Orbit:
            c.S0 = (uint)(short)mem.ReadU16(c.S2 + 128u);
            c.S3 = mem.ReadU16(c.S2 + 2u);
            c.S1 = (uint)(short)mem.ReadU16(c.S2 + 126u);
            c.S4 = mem.ReadU16(c.S2 + 6u);
            c.A0 = c.S0;
            c.RA = 0x8017EC98u;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long r0 = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)r0;
            c.HI = (uint)(r0 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S7 + c.V0;
            mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
            c.RA = 0x8017ECB8u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long r1 = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)r1;
            c.HI = (uint)(r1 >> 32);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.A0 = c.S6 - c.V0;
            // On step-1 frames, +30 is set from ratan2 with A0 = the negated Y step and A1 = the X
            // step, both sign-extended to 16 bits.
            if (c.S5 == 0)
            {
                mem.WriteU16(c.S2 + 6u, (ushort)c.A0);
            }
            else
            {
                mem.WriteU16(c.S2 + 6u, (ushort)c.A0);
                c.A0 = c.A0 - c.S4;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A1 = mem.ReadU16(c.S2 + 2u);
                c.A0 = 0u - c.A0;
                c.A1 = c.A1 - c.S3;
                c.A1 = c.A1 << 16;
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 0x8017ECF8u;
                SoTN_main.ratan2(c, m);
                mem.WriteU16(c.S2 + 30u, (ushort)c.V0);
            }
        L_Return:
            c.RA = mem.ReadU32(c.SP + 56u);
            c.S7 = mem.ReadU32(c.SP + 52u);
            c.S6 = mem.ReadU32(c.SP + 48u);
            c.S5 = mem.ReadU32(c.SP + 44u);
            c.S4 = mem.ReadU32(c.SP + 40u);
            c.S3 = mem.ReadU32(c.SP + 36u);
            c.S2 = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP += 64u;
        }

        /// <summary>
        /// Per-frame update for a ring drawn into 16 linked 52-byte records at 0x80086FEC +
        /// index*52. Gating matches func_ptr_80170004. Step 0 gets the index from the pointer at
        /// 0x8003C7B8 (A0 = 2, A1 = 0x10), destroying the record on -1, and fills each linked
        /// record's fixed fields. Step 1 grows the radius and counts +126 down, destroying at zero.
        /// Every live frame rebuilds the ring around the point at +2/+6.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU8(c.V0 + 0x3484u);
            c.SP -= 64u;
            mem.WriteU32(c.SP + 36u, c.S3);
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 56u, c.RA);
            mem.WriteU32(c.SP + 52u, c.S7);
            mem.WriteU32(c.SP + 48u, c.S6);
            mem.WriteU32(c.SP + 44u, c.S5);
            mem.WriteU32(c.SP + 40u, c.S4);
            mem.WriteU32(c.SP + 32u, c.S2);
            mem.WriteU32(c.SP + 28u, c.S1);
            c.V0 = c.V0 - 65u;
            c.V0 = (c.V0 < 7u) ? 1u : 0u;
            if (c.V0 == 0)
            {
                mem.WriteU32(c.SP + 24u, c.S0);
            }
            else
            {
                mem.WriteU32(c.SP + 24u, c.S0);
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 0x2F66u);
                if (c.V0 != 0)
                {
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU16(c.V0 + 0x33ECu);
                    if (c.V0 == 0)
                    {
                        c.V1 = 0xCu;
                    }
                    else
                    {
                        c.V1 = 0xCu;
                        c.V1 = 0xFFFFFFF4u;
                    }
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU16(c.V0 + 0x33DAu);
                    c.V0 = c.V1 + c.V0;
                    // The centre is written straight into +2 and +6 each frame: X = 0x800733DA
                    // plus or minus 12, Y = 0x800733DE - 26.
                    mem.WriteU16(c.S3 + 2u, (ushort)c.V0);
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU16(c.V1 + 0x33DEu);
                    c.V0 = c.V1 - 26u;
                    mem.WriteU16(c.S3 + 6u, (ushort)c.V0);
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU8(c.V0 + 0x33F1u);
                    c.V0 = c.V0 & 2u;
                    if (c.V0 == 0)
                    {
                        // V1 - 31 is computed on both paths but only stored when bit 1 of
                        // 0x800733F1 is set.
                        c.V0 = c.V1 - 31u;
                    }
                    else
                    {
                        c.V0 = c.V1 - 31u;
                        mem.WriteU16(c.S3 + 6u, (ushort)c.V0);
                    }
                    c.V1 = mem.ReadU16(c.S3 + 44u);
                    if (c.V1 == 0)
                    {
                        c.V0 = 1u;
                    }
                    else
                    {
                        c.V0 = 1u;
                        if (c.V1 != c.V0) goto L_DrawRing;
                        goto L_Expand;
                    }
                    c.A0 = 2u;
                    c.V0 = 0x80040000u;
                    c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                    c.A1 = 0x10u;
                    c.RA = 0x8017EE14u;
                    Dispatcher.Call(c, m, c.V0);
                    // The result is sign-extended from 16 bits, so 0xFFFF compares equal to -1 and
                    // ends the record; that value is still saved in +100 first.
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = uint.MaxValue;
                    if (c.V0 == c.V1)
                    {
                        mem.WriteU32(c.S3 + 100u, c.V0);
                        goto L_Destroy;
                    }
                    mem.WriteU32(c.S3 + 100u, c.V0);
                    c.S1 = 0u;
                    c.S5 = 0xFFFFFFE0u;
                    c.S4 = 0xFFu;
                    c.V1 = mem.ReadU32(c.S3 + 100u);
                    c.V0 = 0x860000u;
                    mem.WriteU32(c.S3 + 52u, c.V0);
                    // Record address = 0x80086FEC + index*52: ((index*3) << 2 + index) << 2 is
                    // 52*index, so index 2 gives 0x80087054.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 0x6FECu;
                    c.S2 = c.V0 + c.V1;
                    // Loops over 16 records, following the link word at +0 of each. S1 counts
                    // 0..15, and S0 = (S1 << 24) >> 16, which is S1*256 for these counts, gives
                    // the angle for this edge and the next.
                    c.S0 = c.S1 << 24;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.RA = 0x8017EE70u;
                        SoTN_main.rcos(c, m);
                        c.A0 = c.S0;
                        c.V0 = c.V0 << 1;
                        // Bytes +12 and +24 get (cos*2 >> 8) + 32 for this angle and the next.
                        // Bytes +13 and +25 get -32 minus the matching sin term, cut to a byte, so
                        // a zero sin term stores 224.
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 + 32u;
                        mem.WriteU8(c.S2 + 12u, (byte)c.V0);
                        c.RA = 0x8017EE88u;
                        SoTN_main.rsin(c, m);
                        c.S1 = c.S1 + 1u;
                        c.S0 = c.S1 << 24;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.V0 = c.V0 << 1;
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.S5 - c.V0;
                        mem.WriteU8(c.S2 + 13u, (byte)c.V0);
                        c.RA = 0x8017EEACu;
                        SoTN_main.rcos(c, m);
                        c.A0 = c.S0;
                        c.V0 = c.V0 << 1;
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V0 = c.V0 + 32u;
                        mem.WriteU8(c.S2 + 24u, (byte)c.V0);
                        c.RA = 0x8017EEC4u;
                        SoTN_main.rsin(c, m);
                        c.V0 = c.V0 << 1;
                        c.V0 = (uint)((int)c.V0 >> 8);
                        c.V1 = mem.ReadU8(c.S2 + 13u);
                        c.V0 = c.S5 - c.V0;
                        // A byte below 4 at +13 or +25 is replaced by S4 = 0xFF; a computed 2
                        // becomes 255.
                        c.V1 = (c.V1 < 4u) ? 1u : 0u;
                        if (c.V1 == 0)
                        {
                            mem.WriteU8(c.S2 + 25u, (byte)c.V0);
                        }
                        else
                        {
                            mem.WriteU8(c.S2 + 25u, (byte)c.V0);
                            mem.WriteU8(c.S2 + 13u, (byte)c.S4);
                        }
                        c.V0 = mem.ReadU8(c.S2 + 25u);
                        c.V0 = (c.V0 < 4u) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = 32u;
                        }
                        else
                        {
                            c.V0 = 32u;
                            mem.WriteU8(c.S2 + 25u, (byte)c.S4);
                        }
                        // These constant fields are the same for all 16 records; +38 gets
                        // 0x800733FC + 2.
                        mem.WriteU8(c.S2 + 48u, (byte)c.V0);
                        mem.WriteU8(c.S2 + 36u, (byte)c.V0);
                        c.V0 = 224u;
                        mem.WriteU8(c.S2 + 49u, (byte)c.V0);
                        mem.WriteU8(c.S2 + 37u, (byte)c.V0);
                        c.V0 = 127u;
                        mem.WriteU8(c.S2 + 29u, (byte)c.V0);
                        mem.WriteU8(c.S2 + 41u, (byte)c.V0);
                        c.V0 = 351u;
                        mem.WriteU16(c.S2 + 14u, (ushort)c.V0);
                        c.V0 = 26u;
                        mem.WriteU16(c.S2 + 26u, (ushort)c.V0);
                        c.V0 = 4u;
                        mem.WriteU8(c.S2 + 17u, (byte)0);
                        mem.WriteU8(c.S2 + 18u, (byte)0);
                        mem.WriteU8(c.S2 + 16u, (byte)0);
                        mem.WriteU8(c.S2 + 5u, (byte)0);
                        mem.WriteU8(c.S2 + 6u, (byte)0);
                        mem.WriteU8(c.S2 + 4u, (byte)0);
                        mem.WriteU8(c.S2 + 40u, (byte)c.S4);
                        mem.WriteU8(c.S2 + 28u, (byte)c.S4);
                        mem.WriteU8(c.S2 + 42u, (byte)0);
                        mem.WriteU8(c.S2 + 30u, (byte)0);
                        mem.WriteU8(c.S2 + 7u, (byte)c.V0);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU16(c.V1 + 0x33FCu);
                        c.V0 = 821u;
                        mem.WriteU16(c.S2 + 50u, (ushort)c.V0);
                        c.V0 = (int)c.S1 < 16 ? 1u : 0u;
                        c.V1 = c.V1 + 2u;
                        mem.WriteU16(c.S2 + 38u, (ushort)c.V1);
                        // S2 follows the link to the next record before the loop test, so after 16
                        // passes it points past the 16th.
                        c.S2 = mem.ReadU32(c.S2);
                        if (c.V0 == 0) break;
                        c.S0 = c.S1 << 24;
                    }
                    c.S0 = c.S1 << 24;
                    c.V0 = 4u;
                    // Radius +124 starts at 4. Countdown +126 is 25, or 40 when bits 8-14 of +48
                    // are nonzero.
                    mem.WriteU16(c.S3 + 124u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S3 + 48u);
                    c.V1 = 25u;
                    c.V0 = c.V0 & 0x7F00u;
                    if (c.V0 == 0)
                    {
                        mem.WriteU16(c.S3 + 126u, (ushort)c.V1);
                    }
                    else
                    {
                        mem.WriteU16(c.S3 + 126u, (ushort)c.V1);
                        c.V0 = 40u;
                        mem.WriteU16(c.S3 + 126u, (ushort)c.V0);
                    }
                    c.V0 = mem.ReadU16(c.S3 + 44u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
                    goto L_DrawRing;
                L_Expand:
                    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 124u);
                    c.V1 = c.V0;
                    c.V0 = (int)c.V0 < 40 ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 + 6u;
                    }
                    else
                    {
                        c.V0 = c.V1 + 6u;
                        mem.WriteU16(c.S3 + 124u, (ushort)c.V0);
                    }
                    c.V0 = mem.ReadU16(c.S3 + 126u);
                    c.V0 = c.V0 - 1u;
                    mem.WriteU16(c.S3 + 126u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0) goto L_DrawRing;
                }
            }
        L_Destroy:
            c.A0 = c.S3;
            c.RA = 0x8017EFFCu;
            Dispatcher.Call(c, m, 0x8017E14Cu);
            goto L_Return;
        L_DrawRing:
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 126u);
            c.V0 = (int)c.V1 < 8 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.S6 = 128u;
            }
            else
            {
                c.S6 = 128u;
                c.S6 = c.V1 << 4;
            }
            c.S1 = 0u;
            c.V0 = c.S6 & 255u;
            c.S7 = c.V0 >> 1;
            // All record fields are read before S3 is overwritten with the radius, because the
            // record pointer is kept nowhere else.
            c.S5 = mem.ReadU16(c.S3 + 2u);
            c.S4 = mem.ReadU16(c.S3 + 6u);
            c.V1 = mem.ReadU32(c.S3 + 100u);
            c.S3 = (uint)(short)mem.ReadU16(c.S3 + 124u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.S2 = c.V0 + c.V1;
            c.S0 = c.S1 << 24;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                mem.WriteU16(c.S2 + 44u, (ushort)c.S5);
                mem.WriteU16(c.S2 + 32u, (ushort)c.S5);
                mem.WriteU16(c.S2 + 46u, (ushort)c.S4);
                mem.WriteU16(c.S2 + 34u, (ushort)c.S4);
                mem.WriteU8(c.S2 + 40u, (byte)c.S6);
                mem.WriteU8(c.S2 + 28u, (byte)c.S6);
                mem.WriteU8(c.S2 + 41u, (byte)c.S7);
                mem.WriteU8(c.S2 + 29u, (byte)c.S7);
                c.RA = 0x8017F088u;
                SoTN_main.rcos(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                long r0 = (long)(int)c.V0 * (long)(int)c.S3;
                c.LO = (uint)r0;
                c.HI = (uint)(r0 >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.S5 + c.V0;
                mem.WriteU16(c.S2 + 8u, (ushort)c.V0);
                c.RA = 0x8017F0A8u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                long r1 = (long)(int)c.V0 * (long)(int)c.S3;
                c.LO = (uint)r1;
                c.HI = (uint)(r1 >> 32);
                c.S1 = c.S1 + 1u;
                c.S0 = c.S1 << 24;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.S4 - c.V0;
                mem.WriteU16(c.S2 + 10u, (ushort)c.V0);
                c.RA = 0x8017F0D4u;
                SoTN_main.rcos(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                long r2 = (long)(int)c.V0 * (long)(int)c.S3;
                c.LO = (uint)r2;
                c.HI = (uint)(r2 >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.S5 + c.V0;
                mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
                c.RA = 0x8017F0F4u;
                SoTN_main.rsin(c, m);
                c.V0 = (uint)((int)c.V0 >> 4);
                long r3 = (long)(int)c.V0 * (long)(int)c.S3;
                c.LO = (uint)r3;
                c.HI = (uint)(r3 >> 32);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.S4 - c.V0;
                mem.WriteU16(c.S2 + 22u, (ushort)c.V0);
                c.V0 = (int)c.S1 < 16 ? 1u : 0u;
                c.S2 = mem.ReadU32(c.S2);
                if (c.V0 == 0) break;
                c.S0 = c.S1 << 24;
            }
            c.S0 = c.S1 << 24;
        L_Return:
            c.RA = mem.ReadU32(c.SP + 56u);
            c.S7 = mem.ReadU32(c.SP + 52u);
            c.S6 = mem.ReadU32(c.SP + 48u);
            c.S5 = mem.ReadU32(c.SP + 44u);
            c.S4 = mem.ReadU32(c.SP + 40u);
            c.S3 = mem.ReadU32(c.SP + 36u);
            c.S2 = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP += 64u;
        }

        /// <summary>
        /// Per-frame update for a spawned particle record. Step 0 places it from the offset pair
        /// func_15B000_8017B88C produces, scaled by the low byte of +48 over 8. It adds random
        /// jitter, randomises several fields, copies +174 and +58 from the parent at +140, and
        /// advances +44. Later steps add word +12 to word +4 each frame and destroy the record once
        /// +82 turns negative. The window/flag test only destroys records still on step 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU8(c.V0 + 0x3484u);
            c.SP -= 40u;
            mem.WriteU32(c.SP + 24u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 32u, c.RA);
            c.V0 = c.V0 - 65u;
            c.V0 = (c.V0 < 7u) ? 1u : 0u;
            if (c.V0 == 0)
            {
                mem.WriteU32(c.SP + 28u, c.S1);
            }
            else
            {
                mem.WriteU32(c.SP + 28u, c.S1);
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 0x2F66u);
                if (c.V0 != 0) goto L_Update;
            }
            c.V0 = mem.ReadU16(c.S0 + 44u);
            // Outside the window or with the flag clear, a record still on step 0 is destroyed;
            // any later step carries on.
            if (c.V0 == 0) goto L_Destroy;
        L_Update:
            c.V0 = mem.ReadU8(c.S0 + 49u);
            // Bits 8-14 of +48 equal to 1 select A2 = 0 (2/3 scaling) for func_15B000_8017B88C;
            // any other value selects A2 = 1 (3/4 scaling).
            c.V1 = c.V0 & 127u;
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.S1 = mem.ReadU8(c.S0 + 48u);
            if (c.V0 == 0)
            {
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 0x33ECu);
                // The direction halfword from 0x800733EC is copied to +20 before the call, which
                // reads the same global to choose signs.
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    c.A0 = c.S0;
                }
                else
                {
                    c.A0 = c.S0;
                    c.A1 = c.SP + 16u;
                    c.A2 = 0u;
                    goto L_GetOffset;
                }
                c.A1 = c.SP + 16u;
                c.A2 = 1u;
            L_GetOffset:
                c.RA = 0x8017F1ECu;
                func_15B000_8017B88C_w1_049(c, m);
                // Each offset is multiplied by S1, the low byte of +48, then divided by 8 toward
                // zero, with 7 added when negative. out.x = 8 with S1 = 3 moves +2 by 3; out.x =
                // -9 with S1 = 1 gives (-9 + 7) >> 3 = -1.
                c.V0 = (uint)(short)mem.ReadU16(c.SP + 16u);
                long r0 = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)r0;
                c.HI = (uint)(r0 >> 32);
                c.V0 = mem.ReadU16(c.SP + 18u);
                c.V1 = c.LO;
                if ((int)c.V1 >= 0)
                {
                    c.V0 = c.V0 << 16;
                }
                else
                {
                    c.V0 = c.V0 << 16;
                    c.V1 = c.V1 + 7u;
                }
                c.V0 = (uint)((int)c.V0 >> 16);
                long r1 = (long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)r1;
                c.HI = (uint)(r1 >> 32);
                c.V0 = mem.ReadU16(c.S0 + 2u);
                c.V1 = (uint)((int)c.V1 >> 3);
                c.V0 = c.V0 + c.V1;
                c.V1 = c.LO;
                if ((int)c.V1 >= 0)
                {
                    mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V1 = c.V1 + 7u;
                }
                c.V0 = mem.ReadU16(c.S0 + 6u);
                c.V1 = (uint)((int)c.V1 >> 3);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.RA = 0x8017F244u;
                // +6 gets rand() remainder 16 added, computed as r - ((r >> 4) << 4) with a +15
                // bias for negative r. For non-negative r this adds its low 4 bits, 0..15.
                SoTN_main.rand(c, m);
                c.A0 = c.V0;
                if ((int)c.A0 >= 0)
                {
                    c.V0 = (uint)((int)c.V0 >> 4);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 >> 4);
                    c.V0 = c.A0 + 15u;
                    c.V0 = (uint)((int)c.V0 >> 4);
                }
                c.V0 = c.V0 << 4;
                c.V1 = mem.ReadU16(c.S0 + 6u);
                c.V0 = c.A0 - c.V0;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S0 + 6u, (ushort)c.V1);
                c.RA = 0x8017F270u;
                // +2 likewise gets r remainder 4 added, 0..3 for non-negative r.
                SoTN_main.rand(c, m);
                c.A1 = c.V0;
                if ((int)c.A1 < 0)
                {
                    c.V0 = c.A1 + 3u;
                }
                c.A0 = 0x80180000u;
                c.A0 = c.A0 - 0x25BCu;
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.V0 << 2;
                c.V1 = mem.ReadU16(c.S0 + 2u);
                c.V0 = c.A1 - c.V0;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S0 + 2u, (ushort)c.V1);
                c.RA = 0x8017F2A4u;
                Dispatcher.Call(c, m, 0x8017E278u);
                c.V0 = 0xFFFF8011u;
                mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 0x65u;
                mem.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.RA = 0x8017F2B8u;
                SoTN_main.rand(c, m);
                // +22 = 279 + (rand & 7), or 303 + (rand & 7) with a nonzero shared word, which
                // also adds 2 to +90 and +84.
                c.A0 = c.V0 & 7u;
                c.V1 = 0x80180000u;
                c.V1 = mem.ReadU32(c.V1 - 0x1EB8u);
                c.V0 = c.A0 + 279u;
                if (c.V1 == 0)
                {
                    mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
                else
                {
                    mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    c.V0 = c.A0 + 303u;
                    mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 90u);
                    c.V1 = mem.ReadU16(c.S0 + 84u);
                    c.V0 = c.V0 + 2u;
                    c.V1 = c.V1 + 2u;
                    mem.WriteU16(c.S0 + 90u, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 84u, (ushort)c.V1);
                }
                c.V0 = 0x80180000u;
                c.V0 = c.V0 - 0x1F2Cu;
                mem.WriteU32(c.S0 + 76u, c.V0);
                c.V0 = 3u;
                mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = 0x80u;
                mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
                c.RA = 0x8017F314u;
                SoTN_main.rand(c, m);
                // +26 and +28 both become rand & 63 with bit 7 set, 128..191, replacing the 0x80
                // written just before.
                c.V0 = c.V0 & 63u;
                c.V0 = c.V0 | 128u;
                mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                c.RA = 0x8017F328u;
                SoTN_main.rand(c, m);
                c.A0 = 0x80070000u;
                c.A0 = mem.ReadU16(c.A0 + 0x33FCu);
                c.V1 = 0x08100000u;
                mem.WriteU32(c.S0 + 52u, c.V1);
                c.V1 = 0x30u;
                // +36 = 0x800733FC plus 0 or 4, chosen by the low bit of another rand result.
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 << 2;
                mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                c.A0 = c.A0 + c.V0;
                mem.WriteU16(c.S0 + 36u, (ushort)c.A0);
                c.RA = 0x8017F354u;
                SoTN_main.rand(c, m);
                c.V1 = 0x55550000u;
                c.V1 = c.V1 | 0x5556u;
                // r / 3 by the same multiply-high method used in func_15B000_8017B88C. +24 stays
                // 0x30 only when r is a multiple of 3: 9 stays 0x30, 10 becomes 0x70.
                long r2 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)r2;
                c.HI = (uint)(r2 >> 32);
                c.V1 = (uint)((int)c.V0 >> 31);
                c.A0 = c.HI;
                c.A0 = c.A0 - c.V1;
                c.V1 = c.A0 << 1;
                c.V1 = c.V1 + c.A0;
                if (c.V0 == c.V1)
                {
                    c.V0 = 112u;
                }
                else
                {
                    c.V0 = 112u;
                    mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                }
                // Word +12 = -0x8000, the amount added to word +4 on every later frame.
                c.V0 = 0xFFFF8000u;
                mem.WriteU32(c.S0 + 12u, c.V0);
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU8(c.V0 + 0x33F1u);
                c.V0 = c.V0 & 2u;
                // With bit 1 of 0x800733F1 set, +6 drops by 1 when the window byte is 67 or 68,
                // and by 3 otherwise.
                if (c.V0 != 0)
                {
                    c.V0 = 0x80070000u;
                    c.V0 = mem.ReadU8(c.V0 + 0x3484u);
                    c.V0 = c.V0 - 67u;
                    c.V0 = (c.V0 < 2u) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 6u);
                        c.V0 = c.V0 - 1u;
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0 + 6u);
                        c.V0 = c.V0 - 3u;
                    }
                    mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                }
                c.V0 = mem.ReadU32(c.S0 + 140u);
                c.A0 = c.S0;
                c.V0 = mem.ReadU16(c.V0 + 174u);
                c.A1 = 0u;
                mem.WriteU16(c.S0 + 174u, (ushort)c.V0);
                c.RA = 0x8017F3F0u;
                // Dispatched after +174 is copied from the parent, with A0 = record and A1 = 0.
                Dispatcher.Call(c, m, 0x8017E3F0u);
                c.V1 = mem.ReadU16(c.S0 + 44u);
                c.V0 = mem.ReadU32(c.S0 + 140u);
                c.V1 = c.V1 + 1u;
                c.A0 = mem.ReadU16(c.V0 + 58u);
                c.V0 = 6u;
                mem.WriteU16(c.S0 + 16u, (ushort)0);
                mem.WriteU16(c.S0 + 18u, (ushort)0);
                mem.WriteU8(c.S0 + 70u, (byte)c.V0);
                mem.WriteU8(c.S0 + 71u, (byte)c.V0);
                mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                mem.WriteU16(c.S0 + 58u, (ushort)c.A0);
                goto L_Return;
            }
            // Later steps: word +4 += word +12. The write happens before the +82 test, so the
            // record also moves on the frame it is destroyed.
            c.V0 = mem.ReadU32(c.S0 + 4u);
            c.V1 = mem.ReadU32(c.S0 + 12u);
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 82u);
            c.V0 = c.V0 + c.V1;
            if ((int)c.A0 >= 0)
            {
                mem.WriteU32(c.S0 + 4u, c.V0);
                goto L_Return;
            }
            mem.WriteU32(c.S0 + 4u, c.V0);
        L_Destroy:
            c.A0 = c.S0;
            c.RA = 0x8017F440u;
            Dispatcher.Call(c, m, 0x8017E14Cu);
        L_Return:
            c.RA = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP += 40u;
        }

        /// <summary>
        /// Per-frame update for a record circling the same offset point as func_ptr_80170004. Step
        /// 0 sets radius 12, a random counter 0..4 and parent fields. Step 1 grows the radius by 4
        /// and turns the angle by -32 until 64. Step 2 keeps growing by 4 and destroys the record
        /// at 112; later steps only orbit. A failed window/flag test destroys it only on steps 0
        /// and 1. Each orbit frame increments +124 and, on a multiple of 7, calls the 0x8003C7F4
        /// pointer with code | 0x65.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU8(c.V0 + 0x3484u);
            c.SP -= 40u;
            mem.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 36u, c.RA);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 20u, c.S1);
            c.V0 = c.V0 - 65u;
            c.V0 = (c.V0 < 7u) ? 1u : 0u;
            if (c.V0 == 0)
            {
                mem.WriteU32(c.SP + 16u, c.S0);
            }
            else
            {
                mem.WriteU32(c.SP + 16u, c.S0);
                c.V0 = 0x80070000u;
                c.V0 = mem.ReadU16(c.V0 + 0x2F66u);
                if (c.V0 != 0) goto L_Active;
            }
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V0 = (c.V0 < 2u) ? 1u : 0u;
            // Unsigned compare: steps 0 and 1 are destroyed here, while step 2 and above continue.
            if (c.V0 != 0) goto L_Destroy;
        L_Active:
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU16(c.V0 + 0x33ECu);
            c.A2 = mem.ReadU8(c.S2 + 48u);
            if (c.V0 == 0)
            {
                c.A0 = 0xCu;
            }
            else
            {
                c.A0 = 0xCu;
                c.A0 = 0xFFFFFFF4u;
            }
            c.A1 = 0x80070000u;
            c.A1 = mem.ReadU16(c.A1 + 0x33DEu);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 0x33DAu);
            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU8(c.V0 + 0x33F1u);
            c.S3 = c.A1 - 26u;
            c.V1 = c.A0 + c.V1;
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0)
            {
                c.S4 = c.V1;
            }
            else
            {
                c.S4 = c.V1;
                c.S3 = c.A1 - 31u;
            }
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                // Step 1 leaves this block and falls into the grow code below.
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.A0 = c.S2;
                        goto L_Init;
                    }
                    c.A0 = c.S2;
                    goto L_Orbit;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    // V1 = 0x08000000 is the value the step-2 code stores into +52; step 3 and
                    // above ignore it.
                    c.V1 = 0x08000000u;
                    goto L_Fade;
                }
                c.V1 = 0x08000000u;
                goto L_Orbit;
            L_Init:
                c.V1 = mem.ReadU32(c.S2 + 140u);
                c.V0 = 1u;
                mem.WriteU16(c.S2 + 20u, (ushort)c.V0);
                c.V0 = 0x60000u;
                mem.WriteU32(c.S2 + 52u, c.V0);
                // Angle +128 = seed << 9, with the seed taken from the low byte of +48.
                c.V0 = c.A2 << 9;
                mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.V1 + 174u);
                c.A1 = 0u;
                mem.WriteU16(c.S2 + 174u, (ushort)c.V0);
                c.RA = 0x8017F564u;
                Dispatcher.Call(c, m, 0x8017E3F0u);
                c.V0 = mem.ReadU32(c.S2 + 140u);
                c.V1 = mem.ReadU16(c.V0 + 58u);
                c.V0 = 0xCu;
                mem.WriteU8(c.S2 + 70u, (byte)0);
                mem.WriteU8(c.S2 + 71u, (byte)0);
                mem.WriteU16(c.S2 + 126u, (ushort)c.V0);
                mem.WriteU16(c.S2 + 58u, (ushort)c.V1);
                c.RA = 0x8017F588u;
                SoTN_main.rand(c, m);
                // +124 = r mod 5: 0x66666667 times r, high word >> 1, minus the sign, is r / 5. r
                // = 17 gives quotient 3 and remainder 2.
                c.V1 = 0x66660000u;
                c.V1 = c.V1 | 0x6667u;
                long r0 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)r0;
                c.HI = (uint)(r0 >> 32);
                c.V1 = mem.ReadU16(c.S2 + 44u);
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V1);
                c.V1 = (uint)((int)c.V0 >> 31);
                c.A0 = c.HI;
                c.A0 = (uint)((int)c.A0 >> 1);
                c.A0 = c.A0 - c.V1;
                c.V1 = c.A0 << 2;
                c.V1 = c.V1 + c.A0;
                c.V0 = c.V0 - c.V1;
                mem.WriteU16(c.S2 + 124u, (ushort)c.V0);
                goto L_Orbit;
            }
            // Grow step: 12 reaches 64 on the 13th frame, which advances +44 to 2 while still
            // orbiting that frame. The angle turns by -32 every grow frame.
            c.V0 = mem.ReadU16(c.S2 + 126u);
            c.V0 = c.V0 + 4u;
            mem.WriteU16(c.S2 + 126u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 128u);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 126u);
            c.V0 = c.V0 - 32u;
            c.V1 = (int)c.V1 < 64 ? 1u : 0u;
            if (c.V1 != 0)
            {
                mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
                goto L_Orbit;
            }
            mem.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            goto L_Orbit;
        L_Fade:
            c.V0 = mem.ReadU16(c.S2 + 126u);
            c.V0 = c.V0 + 4u;
            mem.WriteU16(c.S2 + 126u, (ushort)c.V0);
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 126u);
            c.V0 = (int)c.V0 < 112 ? 1u : 0u;
            if (c.V0 != 0)
            {
                mem.WriteU32(c.S2 + 52u, c.V1);
                goto L_Orbit;
            }
            mem.WriteU32(c.S2 + 52u, c.V1);
        L_Destroy:
            c.A0 = c.S2;
            c.RA = 0x8017F630u;
            Dispatcher.Call(c, m, 0x8017E14Cu);
            goto L_Return;
        L_Orbit:
            c.V0 = mem.ReadU16(c.S2 + 124u);
            c.S0 = mem.ReadU16(c.S2 + 128u);
            c.S1 = (uint)(short)mem.ReadU16(c.S2 + 126u);
            c.V0 = c.V0 + 1u;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            mem.WriteU16(c.S2 + 124u, (ushort)c.V0);
            c.RA = 0x8017F65Cu;
            SoTN_main.rcos(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long r1 = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)r1;
            c.HI = (uint)(r1 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S4 + c.V0;
            mem.WriteU16(c.S2 + 2u, (ushort)c.V0);
            c.RA = 0x8017F67Cu;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 4);
            long r2 = (long)(int)c.V0 * (long)(int)c.S1;
            c.LO = (uint)r2;
            c.HI = (uint)(r2 >> 32);
            // Multiplying by 0x92492493, taking the high word plus the value, shifting right by 2
            // and subtracting the sign gives n / 7. Seven times that quotient is then subtracted
            // from n to get n mod 7. n = 14 gives 0 and triggers the call; 15 gives 1 and does
            // not.
            c.A1 = 0x92490000u;
            c.A1 = c.A1 | 0x2493u;
            c.V1 = mem.ReadU16(c.S2 + 124u);
            c.V0 = c.LO;
            c.V1 = c.V1 << 16;
            c.A0 = (uint)((int)c.V1 >> 16);
            long r3 = (long)(int)c.A0 * (long)(int)c.A1;
            c.LO = (uint)r3;
            c.HI = (uint)(r3 >> 32);
            c.V1 = (uint)((int)c.V1 >> 31);
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V0 = c.S3 - c.V0;
            mem.WriteU16(c.S2 + 6u, (ushort)c.V0);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.V0 = c.V0 - c.V1;
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.A0 = c.A0 - c.V1;
            c.A0 = c.A0 << 16;
            if (c.A0 != 0)
            {
                c.A0 = c.S2;
            }
            else
            {
                c.A0 = c.S2;
                c.A2 = 0u;
                c.A1 = 0x80180000u;
                c.A1 = mem.ReadU32(c.A1 - 0x1EB8u);
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x380Cu);
                c.A1 = c.A1 + 1u;
                c.A1 = c.A1 << 12;
                c.A1 = c.A1 | 0x65u;
                c.RA = 0x8017F6FCu;
                Dispatcher.Call(c, m, c.V0);
            }
        L_Return:
            c.RA = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 40u;
        }

        /// <summary>
        /// Two-step falling record with no window or flag test. Step 0 dispatches to 0x8017E278
        /// with A0 = 0x8017DA44 and sets +84/+90 to 0x8011/0x65, as func_ptr_8017000C does. It sets
        /// +22 to 0x117 (279) or 0x12F (303), the bases func_ptr_8017000C adds rand &amp; 7 to.
        /// Word +12 gets -0x6000, +174 and +58 come from the parent at +140, and the 0x8003C7DC
        /// pointer is called with 0x65B. Step 1 adds +12 to +4 and destroys at negative +82.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w1_049(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            if (c.V1 == 0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                // Steps above 1 return at once without touching the record.
                if (c.V1 != c.V0) goto L_Return;
                goto L_Fall;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 - 0x25BCu;
            c.RA = 0x8017F760u;
            Dispatcher.Call(c, m, 0x8017E278u);
            c.V1 = 0x80180000u;
            c.V1 = mem.ReadU32(c.V1 - 0x1EB8u);
            c.V0 = 0xFFFF8011u;
            mem.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 0x65u;
            mem.WriteU16(c.S0 + 90u, (ushort)c.V0);
            c.V0 = 0x117u;
            if (c.V1 == 0)
            {
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            }
            else
            {
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 0x12Fu;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 90u);
                c.V1 = mem.ReadU16(c.S0 + 84u);
                c.V0 = c.V0 + 2u;
                c.V1 = c.V1 + 2u;
                mem.WriteU16(c.S0 + 90u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 84u, (ushort)c.V1);
            }
            // +76 is set to 0x8017E10C, a different address from the 0x8017E0D4 that
            // func_ptr_8017000C stores there.
            c.V0 = 0x80180000u;
            c.V0 = c.V0 - 0x1EF4u;
            mem.WriteU32(c.S0 + 76u, c.V0);
            c.V1 = 0x80070000u;
            c.V1 = mem.ReadU16(c.V1 + 0x33FCu);
            c.V0 = 0x08100000u;
            mem.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 3u;
            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = 0x100u;
            mem.WriteU16(c.S0 + 28u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 0x30u;
            c.A0 = c.S0;
            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 140u);
            c.V1 = c.V1 + 2u;
            mem.WriteU16(c.S0 + 36u, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.V0 + 174u);
            c.A1 = 0u;
            mem.WriteU16(c.S0 + 174u, (ushort)c.V0);
            c.RA = 0x8017F7FCu;
            Dispatcher.Call(c, m, 0x8017E3F0u);
            c.V0 = mem.ReadU32(c.S0 + 140u);
            c.V1 = mem.ReadU16(c.V0 + 58u);
            c.V0 = 0xCu;
            mem.WriteU8(c.S0 + 70u, (byte)c.V0);
            mem.WriteU8(c.S0 + 71u, (byte)c.V0);
            c.V0 = 0xFFFFA000u;
            mem.WriteU16(c.S0 + 16u, (ushort)0);
            mem.WriteU16(c.S0 + 18u, (ushort)0);
            mem.WriteU32(c.S0 + 12u, c.V0);
            mem.WriteU16(c.S0 + 58u, (ushort)c.V1);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3824u);
            c.A0 = 0x65Bu;
            c.RA = 0x8017F83Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_Return;
        L_Fall:
            c.V0 = mem.ReadU32(c.S0 + 4u);
            c.V1 = mem.ReadU32(c.S0 + 12u);
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 82u);
            c.V0 = c.V0 + c.V1;
            // As in func_ptr_8017000C, word +4 is updated before the +82 sign test, so the destroy
            // path still moves the record once.
            if ((int)c.A0 >= 0)
            {
                mem.WriteU32(c.S0 + 4u, c.V0);
            }
            else
            {
                mem.WriteU32(c.S0 + 4u, c.V0);
                c.A0 = c.S0;
                c.RA = 0x8017F870u;
                Dispatcher.Call(c, m, 0x8017E14Cu);
            }
        L_Return:
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }

        /// <summary>
        /// Returns 0x31 in V0 and changes nothing else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w1_049(CpuContext c, IMemory m)
        {
            c.V0 = 0x31u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w1_049(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w1_049(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w1_049(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w1_049(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w1_049(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w1_049(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w1_049(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w1_049(CpuContext c, IMemory m)
        {
        }
    }
}
