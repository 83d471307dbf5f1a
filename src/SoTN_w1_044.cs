/*
 * Runs one weapon's entity logic on a register context (CpuContext) and reads and writes memory
 * through PSMemory. Each method takes its arguments in A0/A1, returns results in V0, saves the
 * callee-saved registers it uses in a frame cut from SP, and calls out through function pointers
 * that it loads from fixed addresses and runs with Dispatcher.Call. EntityWeaponAttack is the
 * per-frame state machine. A halfword step at entity +44 picks a stage through a six-entry pointer
 * table. The stages move fields +144, +148, +26 and +28, and a shared pass then rewrites sixteen
 * linked 52-byte records from those fields. DestroyEntity wipes an entity and releases the index
 * EntityWeaponAttack stored at +100, and one shared selector word chooses between two variants in
 * palette loading, sprite-bank slots, property lookup and the attack's record bytes.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Every method here passes data only through ctx registers and memory, not through C#
    /// parameters or return values. Callers must load A0/A1 before the call and read V0 after it.
    /// </summary>
    public static class SoTN_w1_044
    {
        /// <summary>
        /// Clears the entity whose address is in A0. If bit 8388608 of its word at +52 is set, it
        /// first calls the function pointer held at a fixed address, with A0 set to the entity's
        /// word at +100. It then writes 47 zero words (188 bytes) from the entity's start.
        /// EntityWeaponAttack stores an index at +100 and a flags word with that bit at +52, so its
        /// entities are released through the callback before the wipe.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w1_044(CpuContext ctx, IMemory memory)
        {
            // The cast requires the caller to pass a PSMemory; any other IMemory implementation
            // throws InvalidCastException here, as in every method of this class.
            PSMemory mem = (PSMemory)memory;
            // Reserves a 24-byte frame with S0 at +16 and RA at +20. Both are restored at the end,
            // so the caller's S0 survives even though S0 holds the entity while this method runs.
            ctx.SP = ctx.SP - 24;
            mem.WriteU32(ctx.SP + 16, ctx.S0);
            // S0 keeps the entity address because the optional callback below overwrites A0 and
            // may change other temporaries.
            ctx.S0 = ctx.A0;
            mem.WriteU32(ctx.SP + 20, ctx.RA);
            ctx.V0 = mem.ReadU32(ctx.S0 + 52);
            ctx.V1 = 8388608;
            // Only bit 8388608 of the flags word decides whether the release callback runs; no
            // other bit has any effect here.
            ctx.V0 = ctx.V0 & ctx.V1;
            if (ctx.V0 != 0)
            {
                ctx.V0 = 2147745792;
                // The callback address is read from its fixed slot on every call, so whatever that
                // slot holds at this moment is what runs.
                ctx.V0 = mem.ReadU32(ctx.V0 - 14412);
                // The callback's sole argument is the entity's word at +100, read before the wipe
                // clears it.
                ctx.A0 = mem.ReadU32(ctx.S0 + 100);
                ctx.RA = 2149044984;
                // RA is set just above to the return point, and Dispatcher.Call then transfers
                // control to the loaded address.
                Dispatcher.Call(ctx, memory, ctx.V0);
            }
            ctx.A0 = ctx.S0;
            ctx.A1 = 47;
            ctx.V1 = 0;
            // The loop tests after each write, so exactly 47 words are cleared. As V1 counts 1 to
            // 47, offsets 0, 4, …, 184 are zeroed, and the loop breaks when V1 reaches 47.
            while (true)
            {
                // Interrupts.Poll runs once per iteration here, as in every loop in this class.
                Interrupts.Poll(ctx, memory);
                mem.WriteU32(ctx.A0, 0);
                ctx.V1 = ctx.V1 + 1;
                ctx.V0 = ((int)(ctx.V1) < (int)(ctx.A1)) ? 1u : 0u;
                if (ctx.V0 == 0) break;
                ctx.A0 = ctx.A0 + 4;
            }
            // A0 ends at entity + 188, one word past the last cleared word. A0 is not restored, so
            // callers see this value.
            ctx.A0 = ctx.A0 + 4;
            // RA and S0 are restored from the same offsets they were saved to before the frame is
            // released.
            ctx.RA = mem.ReadU32(ctx.SP + 20);
            ctx.S0 = mem.ReadU32(ctx.SP + 16);
            ctx.SP = ctx.SP + 24;
        }

        /// <summary>
        /// Copies a 384-halfword block chosen by A0 into one of two 768-byte slots of a fixed
        /// buffer, then sends the whole buffer to LoadImage. A0 indexes a table of source pointers,
        /// and the shared selector word picks the slot. A zero table entry skips both the copy and
        /// the upload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w1_044(CpuContext ctx, IMemory memory)
        {
            PSMemory mem = (PSMemory)memory;
            // The 32-byte frame keeps RA at +24 and holds the four-halfword rectangle for
            // LoadImage at +16 to +22.
            ctx.SP = ctx.SP - 32;
            ctx.V1 = 2149056512;
            // This shared selector word is also read by SetSpriteBank1, SetSpriteBank2,
            // SetWeaponProperties and EntityWeaponAttack, so changing it switches all of them
            // together.
            ctx.V1 = mem.ReadU32(ctx.V1 - 11612);
            // A0 is scaled by 4 to index a table of 32-bit source pointers. Nothing bounds it, so
            // the caller must pass a valid entry index.
            ctx.A0 = ctx.A0 << 2;
            mem.WriteU32(ctx.SP + 24, ctx.RA);
            ctx.At = 2149056512;
            ctx.At = ctx.At + ctx.A0;
            ctx.A1 = mem.ReadU32(ctx.At - 11616);
            // V0 = selector * 3 * 256 = selector * 768, the byte offset of the destination slot;
            // for example, selector 1 gives offset 768.
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 8;
            ctx.V1 = 2147942400;
            ctx.V1 = ctx.V1 - 4660;
            // A zero source pointer means no copy: V1 still gets the slot address, but nothing is
            // written and LoadImage is not called.
            if (ctx.A1 == 0)
            {
                ctx.V1 = ctx.V0 + ctx.V1;
            }
            else
            {
                ctx.V1 = ctx.V0 + ctx.V1;
                ctx.A0 = 0;
                // Copies one halfword per pass and checks the count only after the copy, so all
                // 384 halfwords (768 bytes) are always moved from the source into the slot.
                while (true)
                {
                    Interrupts.Poll(ctx, memory);
                    ctx.V0 = mem.ReadU16(ctx.A1);
                    ctx.A1 = ctx.A1 + 2;
                    ctx.A0 = ctx.A0 + 1;
                    mem.WriteU16(ctx.V1, (ushort)ctx.V0);
                    ctx.V0 = ((int)(ctx.A0) < 384) ? 1u : 0u;
                    if (ctx.V0 == 0) break;
                    ctx.V1 = ctx.V1 + 2;
                }
                ctx.V1 = ctx.V1 + 2;
                // Builds the rectangle as x 0, y 241, width 256, height 3. That is 768 halfwords,
                // which covers the full 1536 bytes from the buffer base, so both slots are
                // uploaded together whichever one was just written.
                ctx.V0 = 256;
                mem.WriteU16(ctx.SP + 20, (ushort)ctx.V0);
                ctx.V0 = 3;
                mem.WriteU16(ctx.SP + 22, (ushort)ctx.V0);
                ctx.V0 = 241;
                ctx.A0 = ctx.SP + 16;
                // A1 is the buffer base, not the slot just filled, so the upload always starts at
                // the first slot.
                ctx.A1 = 2147942400;
                ctx.A1 = ctx.A1 - 4660;
                mem.WriteU16(ctx.SP + 16, 0);
                mem.WriteU16(ctx.SP + 18, (ushort)ctx.V0);
                ctx.RA = 2149045172;
                SoTN_main.LoadImage(ctx, memory);
            }
            ctx.RA = mem.ReadU32(ctx.SP + 24);
            ctx.SP = ctx.SP + 32;
        }

        /// <summary>
        /// Stores A0 into a structure reached through a pointer at a fixed address: at +64 when the
        /// shared selector word is 0, and at +72 otherwise. It uses no stack frame and changes only
        /// V0 and V1 apart from the store.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w1_044(CpuContext ctx, IMemory memory)
        {
            PSMemory mem = (PSMemory)memory;
            ctx.V1 = 2147745792;
            // The structure pointer is reloaded on every call, so the store follows whatever the
            // fixed slot holds at that moment.
            ctx.V1 = mem.ReadU32(ctx.V1 - 14456);
            ctx.V0 = 2149056512;
            ctx.V0 = mem.ReadU32(ctx.V0 - 11612);
            // Both branches add 64, and the nonzero branch adds 8 more, so the two variants write
            // to words 8 bytes apart.
            if (ctx.V0 == 0)
            {
                ctx.V1 = ctx.V1 + 64;
            }
            else
            {
                ctx.V1 = ctx.V1 + 64;
                ctx.V1 = ctx.V1 + 8;
            }
            mem.WriteU32(ctx.V1, ctx.A0);
        }

        /// <summary>
        /// Works like SetSpriteBank1 but with offsets +68 and +76, so each variant's pair of words
        /// is filled by the two methods together.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w1_044(CpuContext ctx, IMemory memory)
        {
            PSMemory mem = (PSMemory)memory;
            ctx.V1 = 2147745792;
            ctx.V1 = mem.ReadU32(ctx.V1 - 14456);
            ctx.V0 = 2149056512;
            ctx.V0 = mem.ReadU32(ctx.V0 - 11612);
            if (ctx.V0 == 0)
            {
                ctx.V1 = ctx.V1 + 68;
            }
            else
            {
                ctx.V1 = ctx.V1 + 68;
                ctx.V1 = ctx.V1 + 8;
            }
            mem.WriteU32(ctx.V1, ctx.A0);
        }

        /// <summary>
        /// Clears a fixed entity depending on A0. A0 = 0 clears it unconditionally. A0 = 1 clears
        /// it only when a halfword at another fixed address is nonzero, and then zeroes that
        /// halfword. Any other value does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w1_044(CpuContext ctx, IMemory memory)
        {
            PSMemory mem = (PSMemory)memory;
            ctx.SP = ctx.SP - 24;
            mem.WriteU32(ctx.SP + 16, ctx.S0);
            ctx.S0 = ctx.A0;
            // Both branches save RA, but only the zero case calls DestroyEntity on the fixed
            // entity.
            if (ctx.S0 != 0)
            {
                mem.WriteU32(ctx.SP + 20, ctx.RA);
            }
            else
            {
                mem.WriteU32(ctx.SP + 20, ctx.RA);
                ctx.A0 = 2147942400;
                ctx.A0 = ctx.A0 + 16280;
                ctx.RA = 2149045304;
                DestroyEntity_w1_044(ctx, memory);
            }
            // S0 still holds the original A0, so after the zero case this test fails and only a
            // call made with A0 = 1 reaches the guarded clear.
            ctx.V0 = 1;
            if (ctx.S0 == ctx.V0)
            {
                // S0 now holds the halfword's address, so the address survives the DestroyEntity
                // call and the halfword can be cleared afterwards.
                ctx.S0 = 2147942400;
                ctx.S0 = ctx.S0 + 12136;
                ctx.V0 = mem.ReadU16(ctx.S0);
                if (ctx.V0 != 0)
                {
                    ctx.A0 = 2147942400;
                    ctx.A0 = ctx.A0 + 16280;
                    ctx.RA = 2149045356;
                    DestroyEntity_w1_044(ctx, memory);
                    // Zeroing the halfword after the wipe makes a repeated call with A0 = 1 do
                    // nothing until the halfword becomes nonzero again.
                    mem.WriteU16(ctx.S0, (ushort)0);
                }
            }
            ctx.RA = mem.ReadU32(ctx.SP + 20);
            ctx.S0 = mem.ReadU32(ctx.SP + 16);
            ctx.SP = ctx.SP + 24;
        }

        /// <summary>
        /// Fills fields of the entity in A0 from a record that a function pointer at a fixed
        /// address writes into a buffer at SP+16. A1 picks how much is copied. Modes 0 and 1 copy
        /// seven fields and then call a second pointer with the entity. Mode 2 copies only +64, and
        /// negative modes or modes above 2 copy nothing. Finally, if the entity's halfword at +60
        /// equals 4, its +64 is forced to 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w1_044(CpuContext ctx, IMemory memory)
        {
            PSMemory mem = (PSMemory)memory;
            // The 88-byte frame holds the lookup buffer from SP+16 upward, with S0, S1 and RA
            // saved at +72, +76 and +80.
            ctx.SP = ctx.SP - 88;
            mem.WriteU32(ctx.SP + 72, ctx.S0);
            ctx.S0 = ctx.A0;
            ctx.A0 = 2149056512;
            // The lookup receives the shared selector word in A0, the buffer address in A1, and
            // the entity's halfword at +174 in A2.
            ctx.A0 = mem.ReadU32(ctx.A0 - 11612);
            ctx.V0 = 2147745792;
            ctx.V0 = mem.ReadU32(ctx.V0 - 14384);
            mem.WriteU32(ctx.SP + 76, ctx.S1);
            ctx.S1 = ctx.A1;
            mem.WriteU32(ctx.SP + 80, ctx.RA);
            // The halfword is sign-extended, so a stored 65535 reaches the lookup as -1.
            ctx.A2 = (uint)(short)mem.ReadU16(ctx.S0 + 174);
            ctx.A1 = ctx.SP + 16;
            ctx.RA = 2149045432;
            Dispatcher.Call(ctx, memory, ctx.V0);
            // The mode in S1 is tested as a signed value, so any negative mode falls straight
            // through to the final +60 check.
            if ((int)ctx.S1 < 0)
            {
                ctx.V0 = ((int)(ctx.S1) < 2) ? 1u : 0u;
            }
            else
            {
                ctx.V0 = ((int)(ctx.S1) < 2) ? 1u : 0u;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = 2;
                }
                else
                {
                    ctx.V0 = 2;
                    // Mode 2 goes to L0; modes 3 and above skip to L1 without copying anything.
                    if (ctx.S1 != ctx.V0) goto L1;
                    goto L0;
                }
                // For modes 0 and 1, buffer offset 8 goes to +64, 12 to +66, 40 to +60, byte 26 to
                // byte +73, 38 to +88, 42 to +106 and 48 to +50, all read relative to SP+16.
                ctx.V0 = mem.ReadU16(ctx.SP + 24);
                mem.WriteU16(ctx.S0 + 64, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.SP + 28);
                mem.WriteU16(ctx.S0 + 66, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.SP + 56);
                mem.WriteU16(ctx.S0 + 60, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU8(ctx.SP + 42);
                mem.WriteU8(ctx.S0 + 73, (byte)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.SP + 54);
                mem.WriteU16(ctx.S0 + 88, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.SP + 58);
                mem.WriteU16(ctx.S0 + 106, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.SP + 64);
                mem.WriteU16(ctx.S0 + 50, (ushort)ctx.V0);
                ctx.V0 = 2147745792;
                // The second callback receives the entity in A0. It runs only for modes 0 and 1,
                // and after the copy, so it sees the new field values.
                ctx.V0 = mem.ReadU32(ctx.V0 - 14332);
                ctx.A0 = ctx.S0;
                ctx.RA = 2149045568;
                Dispatcher.Call(ctx, memory, ctx.V0);
                goto L1;
            L0:
                ctx.V0 = mem.ReadU16(ctx.SP + 24);
                mem.WriteU16(ctx.S0 + 64, (ushort)ctx.V0);
            }
        L1:
            ctx.V1 = mem.ReadU16(ctx.S0 + 60);
            ctx.V0 = 4;
            if (ctx.V1 != ctx.V0)
            {
                ctx.V0 = 255;
            }
            else
            {
                ctx.V0 = 255;
                mem.WriteU16(ctx.S0 + 64, (ushort)ctx.V0);
            }
            ctx.RA = mem.ReadU32(ctx.SP + 80);
            ctx.S1 = mem.ReadU32(ctx.SP + 76);
            ctx.S0 = mem.ReadU32(ctx.SP + 72);
            ctx.SP = ctx.SP + 88;
        }

        /// <summary>
        /// Per-frame update for the entity in A0. A halfword step at +44 picks one of six stage
        /// handlers through a pointer table, and each stage changes a few entity fields; some also
        /// advance the step. Unless a stage destroys the entity, control reaches a shared pass that
        /// places sixteen linked 52-byte records from those fields. When L6 or L9 has set the flag
        /// at SP+16, the pass also places a four-corner quad in the record after them. Steps of 6
        /// or more skip the stages and run only the shared pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w1_044(CpuContext ctx, IMemory memory)
        {
            PSMemory mem = (PSMemory)memory;

            // The shared selector word is read before the frame is built, and its value picks the
            // S3/S4 defaults below.
            ctx.V0 = 2149056512;
            ctx.V0 = mem.ReadU32(ctx.V0 - 11612);
            // The 64-byte frame holds the flag word at +16 and S0 to S7, FP and RA at +24 to +60.
            // func_8017D5D4 restores from exactly these offsets.
            ctx.SP = ctx.SP - 64;
            mem.WriteU32(ctx.SP + 32, ctx.S2);
            ctx.S2 = ctx.A0;
            mem.WriteU32(ctx.SP + 40, ctx.S4);
            // Selector 0 uses S4 = 272, written to each record's +14, and S3 = 0, ORed into bytes
            // +13/+25/+37/+49. A nonzero selector switches these to 296 and 128. Only L0 and L4
            // read them, because the shared pass reuses S3 and S4 as loop temporaries.
            ctx.S4 = 272;
            mem.WriteU32(ctx.SP + 36, ctx.S3);
            ctx.S3 = 0;
            mem.WriteU32(ctx.SP + 60, ctx.RA);
            mem.WriteU32(ctx.SP + 56, ctx.FP);
            mem.WriteU32(ctx.SP + 52, ctx.S7);
            mem.WriteU32(ctx.SP + 48, ctx.S6);
            mem.WriteU32(ctx.SP + 44, ctx.S5);
            mem.WriteU32(ctx.SP + 28, ctx.S1);
            if (ctx.V0 == 0)
            {
                mem.WriteU32(ctx.SP + 24, ctx.S0);
            }
            else
            {
                mem.WriteU32(ctx.SP + 24, ctx.S0);
                ctx.S4 = 296;
                ctx.S3 = 128;
            }
            // The step is a zero-extended halfword, so the signed compare with 6 accepts only 0 to
            // 5 for the table lookup.
            ctx.V1 = mem.ReadU16(ctx.S2 + 44);
            ctx.V0 = ((int)(ctx.V1) < 6) ? 1u : 0u;
            if (ctx.V0 == 0)
            {
                // The flag at SP+16 starts at 0 each frame. Only the L6 and L9 stages set it to 1,
                // which enables the corner pass after the record loop.
                mem.WriteU32(ctx.SP + 16, 0);
            }
            else
            {
                mem.WriteU32(ctx.SP + 16, 0);
                ctx.V0 = ctx.V1 << 2;
                ctx.At = 2149056512;
                ctx.At = ctx.At + ctx.V0;
                // Reads entry step*4 of a six-word table of handler addresses. The switch maps the
                // six known addresses to labels and hands any other address to Dispatcher.Call,
                // returning straight after it.
                ctx.V0 = mem.ReadU32(ctx.At - 11608);
                switch (ctx.V0)
                {
                    case 2149045756: goto L0;
                    case 2149046256: goto L3;
                    case 2149046340: goto L4;
                    case 2149046632: goto L5;
                    case 2149046688: goto L6;
                    case 2149046844: goto L9;
                    default:
                        Dispatcher.Call(ctx, memory, ctx.V0);
                        return;
                }
            L0:
                ctx.A0 = 4;
                ctx.V0 = 2147745792;
                ctx.V0 = mem.ReadU32(ctx.V0 - 14408);
                ctx.A1 = 17;
                ctx.RA = 2149045780;
                Dispatcher.Call(ctx, memory, ctx.V0);
                ctx.V0 = ctx.V0 << 16;
                ctx.V1 = (uint)(((int)(ctx.V0)) >> 16);
                ctx.V0 = uint.MaxValue;
                // The index is stored at +100 in both branches. A result of -1 destroys the entity
                // and jumps to the exit, so the shared pass does not run that frame.
                if (ctx.V1 != ctx.V0)
                {
                    mem.WriteU32(ctx.S2 + 100, ctx.V1);
                }
                else
                {
                    mem.WriteU32(ctx.S2 + 100, ctx.V1);
                    ctx.A0 = ctx.S2;
                    ctx.RA = 2149045808;
                    DestroyEntity_w1_044(ctx, memory);
                    goto L12;
                }
                // Record address = base + index * 52, built as ((index*3)*4 + index)*4; for
                // example, index 2 gives base + 104. The same calculation appears again in L4, L9
                // and the shared pass.
                ctx.V0 = ctx.V1 << 1;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V0 = ctx.V0 << 2;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V0 = ctx.V0 << 2;
                ctx.V1 = 2148007936;
                ctx.V1 = ctx.V1 + 28652;
                ctx.S0 = ctx.V0 + ctx.V1;
                // S1 counts records 0 to 15. A0 and A1 start at 0 and 7 and each rise by 8 per
                // record. A3 = S3|72 and A2 = S3|127 are the byte values ORed from the variant
                // base.
                ctx.S1 = 0;
                ctx.T2 = 122;
                ctx.T1 = 124;
                ctx.V0 = ctx.S3;
                ctx.A3 = ctx.V0 | 72;
                ctx.A2 = ctx.V0 | 127;
                ctx.A1 = 7;
                ctx.A0 = 0;

                // Visits 16 records, following the word at each record's +0 to the next one. The
                // list must therefore link at least 17 records, because the 17th is set up after
                // the loop.
                while (true)
                {
                    Interrupts.Poll(ctx, memory);
                    // Records 0 to 7 get (7-i)*8+64 at +24/+48 and (7-i)*8+71 at +12/+36, counting
                    // down. Records 8 to 15 get 8i at +12/+36 and 8i+7 at +24/+48, counting up.
                    // For example, i = 3 gives 96 and 103, and i = 10 gives 80 and 87.
                    ctx.V0 = ((int)(ctx.S1) < 8) ? 1u : 0u;

                    if (ctx.V0 == 0)
                    {
                        ctx.V0 = 7;
                    }
                    else
                    {
                        ctx.V0 = 7 - ctx.S1;
                        ctx.V0 = ctx.V0 << 3;
                        ctx.V1 = ctx.V0 + 64;
                        ctx.V0 = ctx.V0 + 71;
                        mem.WriteU8(ctx.S0 + 48, (byte)ctx.V1);
                        mem.WriteU8(ctx.S0 + 24, (byte)ctx.V1);
                        mem.WriteU8(ctx.S0 + 36, (byte)ctx.V0);
                        mem.WriteU8(ctx.S0 + 12, (byte)ctx.V0);
                        goto L1;
                    }

                    ctx.V0 = ctx.A0;
                    mem.WriteU8(ctx.S0 + 36, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 12, (byte)ctx.V0);
                    ctx.V0 = ctx.A1;
                    mem.WriteU8(ctx.S0 + 48, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 24, (byte)ctx.V0);

                // Records 0 and 15 are overwritten with 122 at +12/+36 and 124 at +24/+48,
                // replacing the values just computed.
                L1:
                    if (ctx.S1 == 0)
                    {
                        ctx.V0 = 15;
                    }
                    else
                    {
                        ctx.V0 = 15;
                        if (ctx.S1 != ctx.V0) goto L2;
                    }
                    mem.WriteU8(ctx.S0 + 36, (byte)ctx.T2);
                    mem.WriteU8(ctx.S0 + 12, (byte)ctx.T2);
                    mem.WriteU8(ctx.S0 + 48, (byte)ctx.T1);
                    mem.WriteU8(ctx.S0 + 24, (byte)ctx.T1);
                L2:
                    ctx.A1 = ctx.A1 + 8;
                    ctx.S1 = ctx.S1 + 1;
                    // Every one of the 16 records gets +50 = 53, +38 = 444, +14 = S4, +26 = 25,
                    // plus the ORed bytes at +13/+25/+37/+49.
                    ctx.V0 = 53;
                    mem.WriteU16(ctx.S0 + 50, (ushort)ctx.V0);
                    ctx.V0 = 444;
                    ctx.T0 = 25;
                    mem.WriteU16(ctx.S0 + 38, (ushort)ctx.V0);
                    ctx.V0 = ((int)(ctx.S1) < 16) ? 1u : 0u;
                    mem.WriteU8(ctx.S0 + 25, (byte)ctx.A3);
                    mem.WriteU8(ctx.S0 + 13, (byte)ctx.A3);
                    mem.WriteU8(ctx.S0 + 49, (byte)ctx.A2);
                    mem.WriteU8(ctx.S0 + 37, (byte)ctx.A2);
                    mem.WriteU16(ctx.S0 + 14, (ushort)ctx.S4);
                    mem.WriteU16(ctx.S0 + 26, (ushort)ctx.T0);
                    // Moves to the next record through its link word; after the 16th pass, S0
                    // holds the 17th record.
                    ctx.S0 = mem.ReadU32(ctx.S0);
                    if (ctx.V0 == 0) break;
                    ctx.A0 = ctx.A0 + 8;
                }
                ctx.A0 = ctx.A0 + 8;
                // The 17th record gets fixed values: 55 at +24/+48, 128 in its twelve bytes at +4
                // to +6, +16 to +18, +28 to +30 and +40 to +42, +50 = 61, +38 = 446, +14 = S4 + 1,
                // and 0 at +12/+36.
                ctx.V1 = ctx.S3;
                ctx.A0 = ctx.V1 | 72;
                ctx.V1 = ctx.V1 | 127;
                ctx.V0 = 55;
                mem.WriteU8(ctx.S0 + 48, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 24, (byte)ctx.V0);
                ctx.V0 = 128;
                mem.WriteU8(ctx.S0 + 41, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 42, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 40, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 29, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 30, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 28, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 17, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 18, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 16, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 5, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 6, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 4, (byte)ctx.V0);
                ctx.V0 = 61;
                mem.WriteU16(ctx.S0 + 50, (ushort)ctx.V0);
                ctx.V0 = 446;
                mem.WriteU16(ctx.S0 + 38, (ushort)ctx.V0);
                ctx.V0 = ctx.S4 + 1;
                mem.WriteU16(ctx.S0 + 14, (ushort)ctx.V0);
                ctx.V0 = 75563008;
                mem.WriteU8(ctx.S0 + 49, (byte)ctx.V1);
                mem.WriteU8(ctx.S0 + 37, (byte)ctx.V1);
                ctx.V1 = 64;
                mem.WriteU8(ctx.S0 + 36, (byte)0);
                mem.WriteU8(ctx.S0 + 12, (byte)0);
                mem.WriteU8(ctx.S0 + 25, (byte)ctx.A0);
                mem.WriteU8(ctx.S0 + 13, (byte)ctx.A0);
                mem.WriteU16(ctx.S0 + 26, (ushort)ctx.T0);
                // The entity gets a flags word at +52 that includes bit 8388608, so DestroyEntity
                // will later call the release pointer with the index at +100. It also sets +138 =
                // 64, +148 = 384, +144 = 0, and +130 = +6 = 64.
                mem.WriteU32(ctx.S2 + 52, ctx.V0);
                ctx.V0 = 384;
                mem.WriteU16(ctx.S2 + 138, (ushort)ctx.V1);
                mem.WriteU16(ctx.S2 + 148, (ushort)ctx.V0);
                mem.WriteU16(ctx.S2 + 144, 0);
                mem.WriteU16(ctx.S2 + 130, (ushort)ctx.V1);
                mem.WriteU16(ctx.S2 + 6, (ushort)ctx.V1);
                ctx.V0 = 2147745792;
                ctx.V0 = mem.ReadU32(ctx.V0 - 14372);
                // Once the records are set up, a pointer at another fixed address is called with
                // A0 = 1713.
                ctx.A0 = 1713;
                ctx.RA = 2149046236;
                Dispatcher.Call(ctx, memory, ctx.V0);
                // A word at a fixed address is set to 2 here and set back to 0 when L9 removes the
                // entity.
                ctx.V0 = 2;
                ctx.At = 2148073472;
                mem.WriteU32(ctx.At + 29728, ctx.V0);
                // Passes through L7 so the step advances by one, then through L10 into the shared
                // pass.
                goto L7;
            // Stage L3: +144 rises by 4 per frame and is capped at 256 once the signed value would
            // pass 256. Starting from 0, it reaches 256 after 64 frames.
            L3:
                ctx.V0 = mem.ReadU16(ctx.S2 + 144);
                ctx.V0 = ctx.V0 + 4;
                mem.WriteU16(ctx.S2 + 144, (ushort)ctx.V0);
                ctx.V0 = ctx.V0 << 16;
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 16);
                ctx.V0 = ((int)(ctx.V0) < 257) ? 1u : 0u;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = 256;
                }
                else
                {
                    ctx.V0 = 256;
                    mem.WriteU16(ctx.S2 + 144, (ushort)ctx.V0);
                }
                // +148 falls by 4 per frame. While it stays at or above 64 the step is kept, and
                // on the first frame it drops below 64 the step advances. Starting from 384, that
                // happens on the 81st frame, leaving 60.
                ctx.V0 = mem.ReadU16(ctx.S2 + 148);
                ctx.V0 = ctx.V0 - 4;
                mem.WriteU16(ctx.S2 + 148, (ushort)ctx.V0);
                ctx.V0 = ctx.V0 << 16;
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 16);
                ctx.V0 = ((int)(ctx.V0) < 64) ? 1u : 0u;
                if (ctx.V0 == 0)
                {
                    ctx.FP = 64;
                    goto L11;
                }
                ctx.FP = 64;
                goto L7;

            // Stage L4: +144 keeps rising by 4 per frame up to 256, the same rule as in L3.
            L4:
                ctx.V0 = mem.ReadU16(ctx.S2 + 144);
                ctx.V0 = ctx.V0 + 4;
                mem.WriteU16(ctx.S2 + 144, (ushort)ctx.V0);
                ctx.V0 = ctx.V0 << 16;
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 16);
                ctx.V0 = ((int)(ctx.V0) < 257) ? 1u : 0u;
                if (ctx.V0 != 0)
                {
                    ctx.V0 = 256;
                }
                else
                {
                    ctx.V0 = 256;
                    mem.WriteU16(ctx.S2 + 144, (ushort)ctx.V0);
                }
                // +148 falls by 1 per frame, and the stage waits until it goes negative. Starting
                // from 60, that takes 61 frames.
                ctx.V0 = mem.ReadU16(ctx.S2 + 148);
                ctx.V0 = ctx.V0 - 1;
                mem.WriteU16(ctx.S2 + 148, (ushort)ctx.V0);
                ctx.V0 = ctx.V0 << 16;
                // Only the sign of the 16-bit result is tested, by shifting it into bit 31.
                if ((int)ctx.V0 >= 0)
                {
                    ctx.FP = 64;
                    goto L11;
                }
                ctx.FP = 64;
                ctx.A0 = 2;
                // Once +148 is negative it is pinned at 0, a pointer is called with A0 = 2, and
                // the 16 records are reset.
                mem.WriteU16(ctx.S2 + 148, (ushort)0);
                ctx.V0 = 2147745792;
                ctx.V0 = mem.ReadU32(ctx.V0 - 14308);
                ctx.S1 = 0;
                ctx.RA = 2149046436;
                Dispatcher.Call(ctx, memory, ctx.V0);
                // A1 = S3 (the variant base) and A2 = S3|71. S0 is recomputed from the index at
                // +100, the same way as in L0.
                ctx.A1 = ctx.S3;
                ctx.A2 = ctx.A1 | 0x47;
                ctx.V1 = mem.ReadU32(ctx.S2 + 100);
                ctx.A0 = 8;
                ctx.V0 = ctx.V1 << 1;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V0 = ctx.V0 << 2;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V0 = ctx.V0 << 2;
                ctx.V1 = 2148007936;
                ctx.V1 = ctx.V1 + 28652;
                ctx.S0 = ctx.V0 + ctx.V1;
                // Resets each of the 16 records: record i gets 8i at +12/+36, 8i+8 at +24/+48, the
                // ORed bytes, and 0 at +50. For example, i = 5 gives 40 and 48.
                while (true)
                {
                    Interrupts.Poll(ctx, memory);
                    ctx.V0 = ctx.S1 << 3;
                    ctx.V1 = ctx.A0;
                    ctx.S1 = ctx.S1 + 1;
                    mem.WriteU8(ctx.S0 + 36, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 12, (byte)ctx.V0);
                    ctx.V0 = ((int)(ctx.S1) < 16) ? 1u : 0u;
                    mem.WriteU8(ctx.S0 + 48, (byte)ctx.V1);
                    mem.WriteU8(ctx.S0 + 24, (byte)ctx.V1);
                    mem.WriteU8(ctx.S0 + 25, (byte)ctx.A1);
                    mem.WriteU8(ctx.S0 + 13, (byte)ctx.A1);
                    mem.WriteU8(ctx.S0 + 49, (byte)ctx.A2);
                    mem.WriteU8(ctx.S0 + 37, (byte)ctx.A2);
                    mem.WriteU16(ctx.S0 + 50, 0);
                    ctx.S0 = mem.ReadU32(ctx.S0);
                    if (ctx.V0 == 0) break;
                    ctx.A0 = ctx.A0 + 8;
                }
                ctx.A0 = ctx.A0 + 8;
                ctx.V0 = 15;
                if (ctx.S1 != ctx.V0)
                {
                    ctx.FP = 64;
                }
                else
                {
                    ctx.FP = 64;
                    ctx.V0 = mem.ReadU8(ctx.S0 + 24);
                    ctx.V1 = mem.ReadU8(ctx.S0 + 48);
                    ctx.V0 = ctx.V0 - 1;
                    ctx.V1 = ctx.V1 - 1;
                    mem.WriteU8(ctx.S0 + 24, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 48, (byte)ctx.V1);
                }
                // Then sets +124 = 32, which is the countdown L5 uses, moves +130 up by 8 and +6
                // down by 8, and advances the step. It jumps to L11, skipping L10, because FP is
                // already 64.
                ctx.A0 = mem.ReadU16(ctx.S2 + 44);
                ctx.V0 = 32;
                mem.WriteU16(ctx.S2 + 124, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.S2 + 130);
                ctx.V1 = mem.ReadU16(ctx.S2 + 6);
                ctx.A0 = ctx.A0 + 1;
                ctx.V0 = ctx.V0 + 8;
                ctx.V1 = ctx.V1 - 8;
                mem.WriteU16(ctx.S2 + 130, (ushort)ctx.V0);
                mem.WriteU16(ctx.S2 + 6, (ushort)ctx.V1);
                mem.WriteU16(ctx.S2 + 44, (ushort)ctx.A0);
                goto L11;
            // Stage L5: +124 counts down once per frame, and while it is nonzero only the shared
            // pass runs. Starting from 32, the stage ends on the 32nd frame.
            L5:
                ctx.V0 = mem.ReadU16(ctx.S2 + 124);
                ctx.V0 = ctx.V0 - 1;
                mem.WriteU16(ctx.S2 + 124, (ushort)ctx.V0);
                ctx.V0 = ctx.V0 << 16;
                if (ctx.V0 != 0)
                {
                    ctx.FP = 64;
                    goto L11;
                }
                ctx.FP = 64;
                // When the countdown hits 0, this sets +28 = 128, +26 = 0 and +126 = 10. V0 holds
                // the step, so L8 advances it.
                ctx.V0 = 128;
                mem.WriteU16(ctx.S2 + 28, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.S2 + 44);
                ctx.V1 = 10;
                mem.WriteU16(ctx.S2 + 26, (ushort)0);
                mem.WriteU16(ctx.S2 + 126, (ushort)ctx.V1);
                goto L8;
            // Stage L6 sets the corner flag, then each frame adds +126 to +26 and 2 to +126.
            // Starting from 0, after k frames +26 = k*k + 9k, which is 532 on frame 19 and 910 on
            // frame 26.
            L6:
                ctx.V0 = mem.ReadU16(ctx.S2 + 26);
                ctx.V1 = mem.ReadU16(ctx.S2 + 126);
                ctx.T3 = 1;
                mem.WriteU32(ctx.SP + 16, ctx.T3);
                ctx.V0 = ctx.V0 + ctx.V1;
                mem.WriteU16(ctx.S2 + 26, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.S2 + 126);
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                ctx.V0 = ctx.V0 + 2;
                // While +26 is below 513 (signed), nothing else happens this frame.
                ctx.V1 = ((int)(ctx.V1) < 513) ? 1u : 0u;
                if (ctx.V1 != 0)
                {
                    mem.WriteU16(ctx.S2 + 126, (ushort)ctx.V0);
                    goto L10;
                }
                mem.WriteU16(ctx.S2 + 126, (ushort)ctx.V0);
                // From 513 upward, +28 falls by 1 per frame, and the stage goes on until +26
                // reaches 897.
                ctx.V0 = mem.ReadU16(ctx.S2 + 28);
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                ctx.V0 = ctx.V0 - 1;
                ctx.V1 = ((int)(ctx.V1) < 897) ? 1u : 0u;
                if (ctx.V1 != 0)
                {
                    mem.WriteU16(ctx.S2 + 28, (ushort)ctx.V0);
                    goto L10;
                }
                mem.WriteU16(ctx.S2 + 28, (ushort)ctx.V0);
                // At 897 or more, the word at a fixed address gains 500 but is capped at the word
                // 4 bytes after it (signed compare); for example, 800 with a cap of 1000 becomes
                // 1000. A pointer is then called with A0 = 1590, and the step advances through L7.
                ctx.V1 = 2148073472;
                ctx.V1 = ctx.V1 + 31656;
                ctx.V0 = mem.ReadU32(ctx.V1);
                ctx.A0 = 2148073472;
                ctx.A0 = mem.ReadU32(ctx.A0 + 31660);
                ctx.V0 = ctx.V0 + 500;
                mem.WriteU32(ctx.V1, ctx.V0);
                ctx.V0 = ((int)(ctx.V0) < (int)(ctx.A0)) ? 1u : 0u;
                if (ctx.V0 == 0)
                {
                    mem.WriteU32(ctx.V1, ctx.A0);
                }
                ctx.V0 = 2147745792;
                ctx.V0 = mem.ReadU32(ctx.V0 - 14372);
                ctx.A0 = 1590;
                ctx.RA = 2149046824;
                Dispatcher.Call(ctx, memory, ctx.V0);
        // L7 reloads the step, and L8 expects it in V0 and stores it plus one. Both then go to
        // L10.
        L7:
                ctx.V0 = mem.ReadU16(ctx.S2 + 44);
        L8:
                ctx.V0 = ctx.V0 + 1;
                mem.WriteU16(ctx.S2 + 44, (ushort)ctx.V0);
                goto L10;

        // Stage L9 sets the corner flag and keeps growing +26 by +126 (with +126 rising by 2). It
        // also lowers +28 by 1 per frame and pins it at 0 once it would go negative.
        L9:
                ctx.V0 = mem.ReadU16(ctx.S2 + 26);
                ctx.V1 = mem.ReadU16(ctx.S2 + 126);
                ctx.T3 = 1;
                mem.WriteU32(ctx.SP + 16, ctx.T3);
                ctx.V0 = ctx.V0 + ctx.V1;
                mem.WriteU16(ctx.S2 + 26, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.S2 + 126);
                ctx.V1 = mem.ReadU16(ctx.S2 + 28);
                ctx.V0 = ctx.V0 + 2;
                ctx.V1 = ctx.V1 - 1;
                mem.WriteU16(ctx.S2 + 28, (ushort)ctx.V1);
                ctx.V1 = ctx.V1 << 16;
                if ((int)ctx.V1 >= 0)
                {
                    mem.WriteU16(ctx.S2 + 126, (ushort)ctx.V0);
                }
                else
                {
                    mem.WriteU16(ctx.S2 + 126, (ushort)ctx.V0);
                    mem.WriteU16(ctx.S2 + 28, 0);
                }
                // Sets +50 = 53 on 16 records. S1 is incremented before the loop, so it counts 1
                // to 16 while still writing exactly 16 records.
                ctx.S1 = 0;
                ctx.V0 = mem.ReadU32(ctx.S2 + 100);
                ctx.A0 = 53;
                ctx.V1 = ctx.V0 << 1;
                ctx.V1 = ctx.V1 + ctx.V0;
                ctx.V1 = ctx.V1 << 2;
                ctx.V1 = ctx.V1 + ctx.V0;
                ctx.V1 = ctx.V1 << 2;
                ctx.V0 = 2148007936;
                ctx.V0 = ctx.V0 + 28652;
                ctx.S0 = ctx.V1 + ctx.V0;
                ctx.S1 = ctx.S1 + 1;
                while (true)
                {
                    Interrupts.Poll(ctx, memory);
                    ctx.V0 = ((int)(ctx.S1) < 16) ? 1u : 0u;
                    mem.WriteU16(ctx.S0 + 50, (ushort)ctx.A0);
                    ctx.S0 = mem.ReadU32(ctx.S0);
                    if (ctx.V0 == 0) break;
                    ctx.S1 = ctx.S1 + 1;
                }
                ctx.S1 = ctx.S1 + 1;
                ctx.S1 = ctx.S1 - 1;
                // +144 falls by 3 and +148 rises by 6 per frame. When +144 goes negative, the
                // fixed word set to 2 in L0 is cleared, +144 is zeroed and the entity is
                // destroyed; starting from 256, that happens on the 86th frame, at -2.
                ctx.V0 = mem.ReadU16(ctx.S2 + 144);
                ctx.V0 = ctx.V0 - 3;
                mem.WriteU16(ctx.S2 + 144, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU16(ctx.S2 + 148);
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 144);
                ctx.V0 = ctx.V0 + 6;
                if ((int)ctx.V1 >= 0)
                {
                    mem.WriteU16(ctx.S2 + 148, (ushort)ctx.V0);
                }
                else
                {
                    mem.WriteU16(ctx.S2 + 148, (ushort)ctx.V0);
                    ctx.A0 = ctx.S2;
                    ctx.At = 2148073472;
                    mem.WriteU32(ctx.At + 29728, 0);
                    mem.WriteU16(ctx.A0 + 144, 0);
                    ctx.RA = 2149047032;
                    DestroyEntity_w1_044(ctx, memory);
                    goto L12;
                }
            }
        // L10 sets FP = 64 for paths that have not already set it. The shared pass uses FP as the
        // left x and in 192 - FP.
        L10:
                ctx.FP = 64;

        // The shared pass uses S6 = entity +6 and S7 = S6 + entity +130 as the two baselines the
        // sine offsets are added to. S0 starts at the record for the index at +100.
        L11:
                ctx.S1 = 0;
                ctx.S6 = mem.ReadU16(ctx.S2 + 6);
                ctx.V0 = mem.ReadU16(ctx.S2 + 130);
                ctx.V1 = mem.ReadU32(ctx.S2 + 100);
                ctx.V0 = ctx.S6 + ctx.V0;
                ctx.S7 = ctx.V0;
                ctx.V0 = ctx.V1 << 1;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V0 = ctx.V0 << 2;
                ctx.V0 = ctx.V0 + ctx.V1;
                ctx.V0 = ctx.V0 << 2;
                ctx.V1 = 2148007936;
                ctx.V1 = ctx.V1 + 28652;
                ctx.S0 = ctx.V0 + ctx.V1;
                ctx.V0 = ctx.S1 << 2;

                // For record i, the angle at table entry i (4-byte entries) and the angle at entry
                // (i+1) mod 16 give the two edges of one strip, so record 15 wraps around to entry
                // 0.
                while (true)
                {
                    Interrupts.Poll(ctx, memory);
                    ctx.T3 = 2149056512;
                    ctx.T3 = ctx.T3 - 11680;
                    ctx.S4 = ctx.V0 + ctx.T3;
                    // The offset is rsin of the angle, shifted right by 5, multiplied by signed
                    // +148, then divided by 256 rounding toward zero (255 is added to negative
                    // products before the shift). For example, rsin 4096 with +148 = 384 gives
                    // 128*384/256 = 192.
                    ctx.A0 = (uint)(short)mem.ReadU16(ctx.S4);
                    ctx.RA = 2149047128;
                    SoTN_main.rsin(ctx, memory);
                    ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 148);
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 5);
                    long mul1 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                    ctx.LO = (uint)mul1;
                    ctx.HI = (uint)(mul1 >> 32);
                    ctx.V1 = ctx.LO;
                    if ((int)ctx.V1 >= 0)
                    {
                        ctx.S3 = ctx.S1 + 1;
                    }
                    else
                    {
                        ctx.S3 = ctx.S1 + 1;
                        ctx.V1 = ctx.V1 + 255;
                    }
                    ctx.A0 = ctx.S3;
                    ctx.V1 = (uint)(((int)(ctx.V1)) >> 8);
                    ctx.V0 = ctx.S6 + ctx.V1;
                    ctx.V1 = ctx.S7 + ctx.V1;
                    // Edge i's offset is added to S6 at +10 and to S7 at +34.
                    mem.WriteU16(ctx.S0 + 10, (ushort)ctx.V0);
                    if ((int)ctx.S3 >= 0)
                    {
                        mem.WriteU16(ctx.S0 + 34, (ushort)ctx.V1);
                    }
                    else
                    {
                        mem.WriteU16(ctx.S0 + 34, (ushort)ctx.V1);
                        ctx.A0 = ctx.S1 + 16;
                    }
                    // Computes (i+1) - (((i+1)>>4)<<4), which is (i+1) mod 16, so i = 15 selects
                    // entry 0. The S1+16 adjustment only matters for a negative S3, and S3 runs
                    // only from 1 to 16 here.
                    ctx.V0 = (uint)(((int)(ctx.A0)) >> 4);
                    ctx.V0 = ctx.V0 << 4;
                    ctx.V0 = ctx.S3 - ctx.V0;
                    ctx.V0 = ctx.V0 << 2;
                    ctx.T3 = 2149056512;
                    ctx.T3 = ctx.T3 - 11680;
                    ctx.S5 = ctx.V0 + ctx.T3;
                    ctx.A0 = (uint)(short)mem.ReadU16(ctx.S5);
                    ctx.RA = 2149047228;
                    SoTN_main.rsin(ctx, memory);
                    ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 148);
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 5);
                    long mul2 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                    ctx.LO = (uint)mul2;
                    ctx.HI = (uint)(mul2 >> 32);
                    ctx.V1 = ctx.LO;
                    if ((int)ctx.V1 >= 0)
                    {
                        ctx.V0 = ctx.FP << 16;
                    }
                    else
                    {
                        ctx.V0 = ctx.FP << 16;
                        ctx.V1 = ctx.V1 + 255;
                    }
                    // A0 = 192 - FP, which is 128 when FP is 64, so x = FP + 128*i/16 = 64 + 8i.
                    // For example, record 3 spans x 88 at +8/+32 to x 96 at +20/+44.
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 16);
                    ctx.T3 = 192;
                    ctx.A0 = ctx.T3 - ctx.V0;
                    long mul3 = (long)(int)ctx.A0 * (long)(int)ctx.S1;
                    ctx.LO = (uint)mul3;
                    ctx.HI = (uint)(mul3 >> 32);
                    ctx.V1 = (uint)(((int)(ctx.V1)) >> 8);
                    ctx.V0 = ctx.S6 + ctx.V1;
                    ctx.V1 = ctx.S7 + ctx.V1;
                    // Edge i+1's offset goes to +22 (from S6) and +46 (from S7).
                    mem.WriteU16(ctx.S0 + 22, (ushort)ctx.V0);
                    ctx.V0 = ctx.LO;
                    if ((int)ctx.V0 >= 0)
                    {
                        mem.WriteU16(ctx.S0 + 46, (ushort)ctx.V1);
                    }
                    else
                    {
                        mem.WriteU16(ctx.S0 + 46, (ushort)ctx.V1);
                        ctx.V0 = ctx.V0 + 15;
                    }
                    long mul4 = (long)(int)ctx.A0 * (long)(int)ctx.S3;
                    ctx.LO = (uint)mul4;
                    ctx.HI = (uint)(mul4 >> 32);
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 4);
                    ctx.V0 = ctx.FP + ctx.V0;
                    mem.WriteU16(ctx.S0 + 32, (ushort)ctx.V0);
                    mem.WriteU16(ctx.S0 + 8, (ushort)ctx.V0);
                    ctx.V0 = ctx.LO;
                    if ((int)ctx.V0 < 0)
                    {
                        ctx.V0 = ctx.V0 + 15;
                    }
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 4);
                    ctx.V0 = ctx.FP + ctx.V0;
                    mem.WriteU16(ctx.S0 + 44, (ushort)ctx.V0);
                    mem.WriteU16(ctx.S0 + 20, (ushort)ctx.V0);
                    // rsin + 4096 lies between 0 and 8192, and shifting right by 6 gives 0 to 128;
                    // that is multiplied by signed +144 and divided by 256. With +144 at 256 the
                    // byte stays between 0 and 128, and rsin 0 gives 64. Edge i fills bytes +4 to
                    // +6 and +28 to +30.
                    ctx.A0 = (uint)(short)mem.ReadU16(ctx.S4);
                    ctx.RA = 2149047368;
                    SoTN_main.rsin(ctx, memory);
                    ctx.V0 = ctx.V0 + 4096;
                    ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 144);
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 6);
                    long mul5 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                    ctx.LO = (uint)mul5;
                    ctx.HI = (uint)(mul5 >> 32);
                    ctx.V0 = ctx.LO;
                    if ((int)ctx.V0 < 0)
                    {
                        ctx.V0 = ctx.V0 + 255;
                    }
                    ctx.V0 = ctx.V0 >> 8;
                    mem.WriteU8(ctx.S0 + 30, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 29, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 28, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 6, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 5, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 4, (byte)ctx.V0);
                    ctx.A0 = (uint)(short)mem.ReadU16(ctx.S5);
                    ctx.RA = 2149047440;
                    SoTN_main.rsin(ctx, memory);
                    ctx.V0 = ctx.V0 + 4096;
                    ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 144);
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 6);
                    long mul6 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                    ctx.LO = (uint)mul6;
                    ctx.HI = (uint)(mul6 >> 32);
                    ctx.V0 = ctx.LO;
                    if ((int)ctx.V0 >= 0)
                    {
                        ctx.S1 = ctx.S3;
                    }
                    else
                    {
                        ctx.S1 = ctx.S3;
                        ctx.V0 = ctx.V0 + 255;
                    }
                    ctx.V0 = ctx.V0 >> 8;
                    mem.WriteU8(ctx.S0 + 42, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 41, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 40, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 18, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 17, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 16, (byte)ctx.V0);
                    // Each table word is advanced by the signed halfword at +138 (64 after setup),
                    // so the angles change every frame the pass runs. Edge i+1's bytes were
                    // written just above, at +16 to +18 and +40 to +42.
                    ctx.V0 = (uint)(short)mem.ReadU16(ctx.S2 + 138);
                    ctx.V1 = mem.ReadU32(ctx.S4);
                    ctx.V0 = ctx.V0 + ctx.V1;
                    mem.WriteU32(ctx.S4, ctx.V0);
                    ctx.V0 = ((int)(ctx.S1) < 16) ? 1u : 0u;
                    // Follows the link to the next record; when the loop ends, S0 is the 17th
                    // record.
                    ctx.S0 = mem.ReadU32(ctx.S0);
                    if (ctx.V0 == 0) break;
                    ctx.V0 = ctx.S1 << 2;
                }
                ctx.V0 = ctx.S1 << 2;
                // Sets bit 8 in the 17th record's +50; the corner pass below clears it again
                // whenever the flag is on.
                ctx.V0 = mem.ReadU16(ctx.S0 + 50);
                ctx.V0 = ctx.V0 | 8;
                mem.WriteU16(ctx.S0 + 50, (ushort)ctx.V0);
                ctx.T3 = mem.ReadU32(ctx.SP + 16);
                // The corner pass runs only when L6 or L9 set the flag. It places four points
                // around the centre (128, 104) with radius signed +26: x = 128 + ((rcos>>8)*r >>
                // 8) and y = 104 - ((rsin>>8)*r >> 8). For example, at angle 512 with r = 532,
                // 2896>>8 = 11 and 11*532>>8 = 22, giving the point (150, 82).
                if (ctx.T3 != 0)
                {
                    ctx.A0 = 1536;
                    ctx.RA = 2149047576;
                    // Angle 1536 goes to +8/+10, angle 512 to +20/+22, angle 2560 to +32/+34 and
                    // angle 3584 to +44/+46 of the 17th record.
                    SoTN_main.rcos(ctx, memory);
                    ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                    long mul7 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                    ctx.LO = (uint)mul7;
                    ctx.HI = (uint)(mul7 >> 32);
                    ctx.A0 = 1536;
                    ctx.V0 = ctx.LO;
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                    ctx.V0 = ctx.V0 + 128;
                    mem.WriteU16(ctx.S0 + 8, (ushort)ctx.V0);
                    ctx.RA = 2149047612;
                    SoTN_main.rsin(ctx, memory);
                    ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                    long mul8 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                    ctx.LO = (uint)mul8;
                    ctx.HI = (uint)(mul8 >> 32);
                    ctx.A0 = 512;
                    ctx.V0 = ctx.LO;
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                    ctx.V0 = 0 - ctx.V0;
                    ctx.V0 = ctx.V0 + 104;
                    mem.WriteU16(ctx.S0 + 10, (ushort)ctx.V0);
                    ctx.RA = 2149047652;
                    SoTN_main.rcos(ctx, memory);
                    ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                    long mul9 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                    ctx.LO = (uint)mul9;
                    ctx.HI = (uint)(mul9 >> 32);
                    ctx.A0 = 512;
                    ctx.V0 = ctx.LO;
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                    ctx.V0 = ctx.V0 + 128;
                    mem.WriteU16(ctx.S0 + 20, (ushort)ctx.V0);
                    ctx.RA = 2149047688;
                    SoTN_main.rsin(ctx, memory);
                    ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                    long mul10 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                    ctx.LO = (uint)mul10;
                    ctx.HI = (uint)(mul10 >> 32);
                    ctx.A0 = 2560;
                    ctx.V0 = ctx.LO;
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                    ctx.V0 = 0 - ctx.V0;
                    ctx.V0 = ctx.V0 + 104;
                    mem.WriteU16(ctx.S0 + 22, (ushort)ctx.V0);
                    ctx.RA = 2149047728;
                    SoTN_main.rcos(ctx, memory);
                    ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                    long mul11 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                    ctx.LO = (uint)mul11;
                    ctx.HI = (uint)(mul11 >> 32);
                    ctx.A0 = 2560;
                    ctx.V0 = ctx.LO;
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                    ctx.V0 = ctx.V0 + 128;
                    mem.WriteU16(ctx.S0 + 32, (ushort)ctx.V0);
                    ctx.RA = 2149047764;
                    SoTN_main.rsin(ctx, memory);
                    ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                    long mul12 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                    ctx.LO = (uint)mul12;
                    ctx.HI = (uint)(mul12 >> 32);
                    ctx.A0 = 3584;
                    ctx.V0 = ctx.LO;
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                    ctx.V0 = 0 - ctx.V0;
                    ctx.V0 = ctx.V0 + 104;
                    mem.WriteU16(ctx.S0 + 34, (ushort)ctx.V0);
                    ctx.RA = 2149047804;
                    SoTN_main.rcos(ctx, memory);
                    ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                    long mul13 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                    ctx.LO = (uint)mul13;
                    ctx.HI = (uint)(mul13 >> 32);
                    ctx.A0 = 3584;
                    ctx.V0 = ctx.LO;
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                    ctx.V0 = ctx.V0 + 128;
                    mem.WriteU16(ctx.S0 + 44, (ushort)ctx.V0);
                    ctx.RA = 2149047840;
                    SoTN_main.rsin(ctx, memory);
                    ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                    long mul14 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                    ctx.LO = (uint)mul14;
                    ctx.HI = (uint)(mul14 >> 32);
                    ctx.V1 = mem.ReadU16(ctx.S0 + 50);
                    ctx.V0 = ctx.LO;
                    ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                    ctx.V0 = 0 - ctx.V0;
                    ctx.V0 = ctx.V0 + 104;
                    mem.WriteU16(ctx.S0 + 46, (ushort)ctx.V0);
                    // All twelve bytes of the quad take the entity's byte at +28, which L6 and L9
                    // lower over time.
                    ctx.V0 = mem.ReadU8(ctx.S2 + 28);
                    ctx.V1 = ctx.V1 & 0xFFF7;
                    mem.WriteU16(ctx.S0 + 50, (ushort)ctx.V1);
                    mem.WriteU8(ctx.S0 + 42, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 41, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 40, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 30, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 29, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 28, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 18, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 17, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 16, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 6, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 5, (byte)ctx.V0);
                    mem.WriteU8(ctx.S0 + 4, (byte)ctx.V0);
                }
            // Common exit: restores every saved register from the frame and releases its 64 bytes.
            // The destroy paths in L0 and L9 jump here directly.
            L12:
                ctx.RA = mem.ReadU32(ctx.SP + 60);
                ctx.FP = mem.ReadU32(ctx.SP + 56);
                ctx.S7 = mem.ReadU32(ctx.SP + 52);
                ctx.S6 = mem.ReadU32(ctx.SP + 48);
                ctx.S5 = mem.ReadU32(ctx.SP + 44);
                ctx.S4 = mem.ReadU32(ctx.SP + 40);
                ctx.S3 = mem.ReadU32(ctx.SP + 36);
                ctx.S2 = mem.ReadU32(ctx.SP + 32);
                ctx.S1 = mem.ReadU32(ctx.SP + 28);
                ctx.S0 = mem.ReadU32(ctx.SP + 24);
                ctx.SP = ctx.SP + 64;
        }

        /// <summary>
        /// Continues an attack update inside a frame the caller has already built. It sets up no
        /// frame of its own but restores S0 to S7, FP and RA from SP+24 to SP+60 and pops 64 bytes.
        /// It must therefore be entered with EntityWeaponAttack's frame layout, with V1 holding the
        /// step and S2 the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8017D5D4_w1_044(CpuContext ctx, IMemory memory)
        {
            PSMemory mem = (PSMemory)memory;
            // The compare is unsigned, so a step from 0 to 5 dispatches to its table handler
            // through Dispatcher.Call and returns, while larger steps run the shared record pass.
            ctx.V0 = (ctx.V1 < 6u) ? 1u : 0u;
            if (ctx.V0 == 0)
            {
                mem.WriteU32(ctx.SP + 16, 0);
            }
            else
            {
                // The corner flag is cleared in both branches, and nothing on this path sets it,
                // so the corner block below is skipped here.
                mem.WriteU32(ctx.SP + 16, 0);
                ctx.V0 = ctx.V1 << 2;
                ctx.At = 2149056512;
                ctx.At = ctx.At + ctx.V0;
                ctx.V0 = mem.ReadU32(ctx.At - 11608);
                Dispatcher.Call(ctx, memory, ctx.V0);
                return;
            }
            // From here the code runs the same pass as L10 and L11 of EntityWeaponAttack: FP = 64,
            // the same record base, the same angle table and scaling, and the same writes.
            ctx.FP = 64;
            ctx.S1 = 0;
            ctx.S6 = mem.ReadU16(ctx.S2 + 6);
            ctx.V0 = mem.ReadU16(ctx.S2 + 130);
            ctx.V1 = mem.ReadU32(ctx.S2 + 100);
            ctx.V0 = ctx.S6 + ctx.V0;
            ctx.S7 = ctx.V0;
            ctx.V0 = ctx.V1 << 1;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.V0 << 2;
            ctx.V1 = 2148007936;
            ctx.V1 = ctx.V1 + 28652;
            ctx.S0 = ctx.V0 + ctx.V1;
            ctx.V0 = ctx.S1 << 2;
            while (true)
            {
                Interrupts.Poll(ctx, memory);
                ctx.T3 = 2149056512;
                ctx.T3 = ctx.T3 - 11680;
                ctx.S4 = ctx.V0 + ctx.T3;
                ctx.A0 = (uint)(short)mem.ReadU16(ctx.S4);
                ctx.RA = 2149047128;
                SoTN_main.rsin(ctx, memory);
                // As in EntityWeaponAttack, the rsin result is shifted right by 5, multiplied by
                // signed +148 and divided by 256 rounding toward zero, then added to the S6 and S7
                // baselines.
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 148);
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 5);
                long mul1 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                ctx.LO = (uint)mul1;
                ctx.HI = (uint)(mul1 >> 32);
                ctx.V1 = ctx.LO;
                if ((int)ctx.V1 >= 0)
                {
                    ctx.S3 = ctx.S1 + 1;
                }
                else
                {
                    ctx.S3 = ctx.S1 + 1;
                    ctx.V1 = ctx.V1 + 255;
                }
                ctx.A0 = ctx.S3;
                ctx.V1 = (uint)(((int)(ctx.V1)) >> 8);
                ctx.V0 = ctx.S6 + ctx.V1;
                ctx.V1 = ctx.S7 + ctx.V1;
                mem.WriteU16(ctx.S0 + 10, (ushort)ctx.V0);
                if ((int)ctx.S3 >= 0)
                {
                    mem.WriteU16(ctx.S0 + 34, (ushort)ctx.V1);
                }
                else
                {
                    mem.WriteU16(ctx.S0 + 34, (ushort)ctx.V1);
                    ctx.A0 = ctx.S1 + 16;
                }
                ctx.V0 = (uint)(((int)(ctx.A0)) >> 4);
                ctx.V0 = ctx.V0 << 4;
                ctx.V0 = ctx.S3 - ctx.V0;
                ctx.V0 = ctx.V0 << 2;
                ctx.T3 = 2149056512;
                ctx.T3 = ctx.T3 - 11680;
                ctx.S5 = ctx.V0 + ctx.T3;
                ctx.A0 = (uint)(short)mem.ReadU16(ctx.S5);
                ctx.RA = 2149047228;
                SoTN_main.rsin(ctx, memory);
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 148);
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 5);
                long mul2 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                ctx.LO = (uint)mul2;
                ctx.HI = (uint)(mul2 >> 32);
                ctx.V1 = ctx.LO;
                if ((int)ctx.V1 >= 0)
                {
                    ctx.V0 = ctx.FP << 16;
                }
                else
                {
                    ctx.V0 = ctx.FP << 16;
                    ctx.V1 = ctx.V1 + 255;
                }
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 16);
                ctx.T3 = 192;
                ctx.A0 = ctx.T3 - ctx.V0;
                long mul3 = (long)(int)ctx.A0 * (long)(int)ctx.S1;
                ctx.LO = (uint)mul3;
                ctx.HI = (uint)(mul3 >> 32);
                ctx.V1 = (uint)(((int)(ctx.V1)) >> 8);
                ctx.V0 = ctx.S6 + ctx.V1;
                ctx.V1 = ctx.S7 + ctx.V1;
                mem.WriteU16(ctx.S0 + 22, (ushort)ctx.V0);
                ctx.V0 = ctx.LO;
                if ((int)ctx.V0 >= 0)
                {
                    mem.WriteU16(ctx.S0 + 46, (ushort)ctx.V1);
                }
                else
                {
                    mem.WriteU16(ctx.S0 + 46, (ushort)ctx.V1);
                    ctx.V0 = ctx.V0 + 15;
                }
                long mul4 = (long)(int)ctx.A0 * (long)(int)ctx.S3;
                ctx.LO = (uint)mul4;
                ctx.HI = (uint)(mul4 >> 32);
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 4);
                ctx.V0 = ctx.FP + ctx.V0;
                mem.WriteU16(ctx.S0 + 32, (ushort)ctx.V0);
                mem.WriteU16(ctx.S0 + 8, (ushort)ctx.V0);
                ctx.V0 = ctx.LO;
                if ((int)ctx.V0 < 0)
                {
                    ctx.V0 = ctx.V0 + 15;
                }
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 4);
                ctx.V0 = ctx.FP + ctx.V0;
                mem.WriteU16(ctx.S0 + 44, (ushort)ctx.V0);
                mem.WriteU16(ctx.S0 + 20, (ushort)ctx.V0);
                ctx.A0 = (uint)(short)mem.ReadU16(ctx.S4);
                ctx.RA = 2149047368;
                SoTN_main.rsin(ctx, memory);
                ctx.V0 = ctx.V0 + 4096;
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 144);
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 6);
                long mul5 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                ctx.LO = (uint)mul5;
                ctx.HI = (uint)(mul5 >> 32);
                ctx.V0 = ctx.LO;
                if ((int)ctx.V0 < 0)
                {
                    ctx.V0 = ctx.V0 + 255;
                }
                ctx.V0 = ctx.V0 >> 8;
                mem.WriteU8(ctx.S0 + 30, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 29, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 28, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 6, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 5, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 4, (byte)ctx.V0);
                ctx.A0 = (uint)(short)mem.ReadU16(ctx.S5);
                ctx.RA = 2149047440;
                SoTN_main.rsin(ctx, memory);
                ctx.V0 = ctx.V0 + 4096;
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 144);
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 6);
                long mul6 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                ctx.LO = (uint)mul6;
                ctx.HI = (uint)(mul6 >> 32);
                ctx.V0 = ctx.LO;
                if ((int)ctx.V0 >= 0)
                {
                    ctx.S1 = ctx.S3;
                }
                else
                {
                    ctx.S1 = ctx.S3;
                    ctx.V0 = ctx.V0 + 255;
                }
                ctx.V0 = ctx.V0 >> 8;
                mem.WriteU8(ctx.S0 + 42, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 41, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 40, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 18, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 17, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 16, (byte)ctx.V0);
                // The angle table words are advanced by signed +138 here as well, so calling this
                // path also changes the angles.
                ctx.V0 = (uint)(short)mem.ReadU16(ctx.S2 + 138);
                ctx.V1 = mem.ReadU32(ctx.S4);
                ctx.V0 = ctx.V0 + ctx.V1;
                mem.WriteU32(ctx.S4, ctx.V0);
                ctx.V0 = ((int)(ctx.S1) < 16) ? 1u : 0u;
                ctx.S0 = mem.ReadU32(ctx.S0);
                if (ctx.V0 == 0) break;
                ctx.V0 = ctx.S1 << 2;
            }
            ctx.V0 = ctx.S1 << 2;
            ctx.V0 = mem.ReadU16(ctx.S0 + 50);
            ctx.V0 = ctx.V0 | 8;
            mem.WriteU16(ctx.S0 + 50, (ushort)ctx.V0);
            ctx.T3 = mem.ReadU32(ctx.SP + 16);
            if (ctx.T3 != 0)
            {
                ctx.A0 = 1536;
                ctx.RA = 2149047576;
                SoTN_main.rcos(ctx, memory);
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                long mul7 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                ctx.LO = (uint)mul7;
                ctx.HI = (uint)(mul7 >> 32);
                ctx.A0 = 1536;
                ctx.V0 = ctx.LO;
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                ctx.V0 = ctx.V0 + 128;
                mem.WriteU16(ctx.S0 + 8, (ushort)ctx.V0);
                ctx.RA = 2149047612;
                SoTN_main.rsin(ctx, memory);
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                long mul8 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                ctx.LO = (uint)mul8;
                ctx.HI = (uint)(mul8 >> 32);
                ctx.A0 = 512;
                ctx.V0 = ctx.LO;
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                ctx.V0 = 0 - ctx.V0;
                ctx.V0 = ctx.V0 + 104;
                mem.WriteU16(ctx.S0 + 10, (ushort)ctx.V0);
                ctx.RA = 2149047652;
                SoTN_main.rcos(ctx, memory);
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                long mul9 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                ctx.LO = (uint)mul9;
                ctx.HI = (uint)(mul9 >> 32);
                ctx.A0 = 512;
                ctx.V0 = ctx.LO;
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                ctx.V0 = ctx.V0 + 128;
                mem.WriteU16(ctx.S0 + 20, (ushort)ctx.V0);
                ctx.RA = 2149047688;
                SoTN_main.rsin(ctx, memory);
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                long mul10 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                ctx.LO = (uint)mul10;
                ctx.HI = (uint)(mul10 >> 32);
                ctx.A0 = 2560;
                ctx.V0 = ctx.LO;
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                ctx.V0 = 0 - ctx.V0;
                ctx.V0 = ctx.V0 + 104;
                mem.WriteU16(ctx.S0 + 22, (ushort)ctx.V0);
                ctx.RA = 2149047728;
                SoTN_main.rcos(ctx, memory);
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                long mul11 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                ctx.LO = (uint)mul11;
                ctx.HI = (uint)(mul11 >> 32);
                ctx.A0 = 2560;
                ctx.V0 = ctx.LO;
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                ctx.V0 = ctx.V0 + 128;
                mem.WriteU16(ctx.S0 + 32, (ushort)ctx.V0);
                ctx.RA = 2149047764;
                SoTN_main.rsin(ctx, memory);
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                long mul12 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                ctx.LO = (uint)mul12;
                ctx.HI = (uint)(mul12 >> 32);
                ctx.A0 = 3584;
                ctx.V0 = ctx.LO;
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                ctx.V0 = 0 - ctx.V0;
                ctx.V0 = ctx.V0 + 104;
                mem.WriteU16(ctx.S0 + 34, (ushort)ctx.V0);
                ctx.RA = 2149047804;
                SoTN_main.rcos(ctx, memory);
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                long mul13 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                ctx.LO = (uint)mul13;
                ctx.HI = (uint)(mul13 >> 32);
                ctx.A0 = 3584;
                ctx.V0 = ctx.LO;
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                ctx.V0 = ctx.V0 + 128;
                mem.WriteU16(ctx.S0 + 44, (ushort)ctx.V0);
                ctx.RA = 2149047840;
                SoTN_main.rsin(ctx, memory);
                ctx.V1 = (uint)(short)mem.ReadU16(ctx.S2 + 26);
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                long mul14 = (long)(int)ctx.V0 * (long)(int)ctx.V1;
                ctx.LO = (uint)mul14;
                ctx.HI = (uint)(mul14 >> 32);
                ctx.V1 = mem.ReadU16(ctx.S0 + 50);
                ctx.V0 = ctx.LO;
                ctx.V0 = (uint)(((int)(ctx.V0)) >> 8);
                ctx.V0 = 0 - ctx.V0;
                ctx.V0 = ctx.V0 + 104;
                mem.WriteU16(ctx.S0 + 46, (ushort)ctx.V0);
                ctx.V0 = mem.ReadU8(ctx.S2 + 28);
                ctx.V1 = ctx.V1 & 0xFFF7;
                mem.WriteU16(ctx.S0 + 50, (ushort)ctx.V1);
                mem.WriteU8(ctx.S0 + 42, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 41, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 40, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 30, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 29, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 28, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 18, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 17, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 16, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 6, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 5, (byte)ctx.V0);
                mem.WriteU8(ctx.S0 + 4, (byte)ctx.V0);
            }
            // Releases the caller's 64-byte frame, restoring the registers EntityWeaponAttack
            // saved at the same offsets.
            ctx.RA = mem.ReadU32(ctx.SP + 60);
            ctx.FP = mem.ReadU32(ctx.SP + 56);
            ctx.S7 = mem.ReadU32(ctx.SP + 52);
            ctx.S6 = mem.ReadU32(ctx.SP + 48);
            ctx.S5 = mem.ReadU32(ctx.SP + 44);
            ctx.S4 = mem.ReadU32(ctx.SP + 40);
            ctx.S3 = mem.ReadU32(ctx.SP + 36);
            ctx.S2 = mem.ReadU32(ctx.SP + 32);
            ctx.S1 = mem.ReadU32(ctx.SP + 28);
            ctx.S0 = mem.ReadU32(ctx.SP + 24);
            ctx.SP = ctx.SP + 64;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w1_044(CpuContext ctx, IMemory memory)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w1_044(CpuContext ctx, IMemory memory)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w1_044(CpuContext ctx, IMemory memory)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w1_044(CpuContext ctx, IMemory memory)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w1_044(CpuContext ctx, IMemory memory)
        {
        }

        /// <summary>
        /// Returns 44 in V0 and changes nothing else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w1_044(CpuContext ctx, IMemory memory)
        {
            ctx.V0 = 44;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w1_044(CpuContext ctx, IMemory memory)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w1_044(CpuContext ctx, IMemory memory)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w1_044(CpuContext ctx, IMemory memory)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w1_044(CpuContext ctx, IMemory memory)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w1_044(CpuContext ctx, IMemory memory)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w1_044(CpuContext ctx, IMemory memory)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w1_044(CpuContext ctx, IMemory memory)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w1_044(CpuContext ctx, IMemory memory)
        {
        }
    }
}
