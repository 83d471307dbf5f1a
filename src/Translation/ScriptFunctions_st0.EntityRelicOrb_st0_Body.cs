/*
 * Runs one update of an entity whose address arrives in A0 and stays in S2 for the whole call. The
 * halfword at entity+0x2C picks a branch through a jump table, and the low 15 bits of the halfword
 * at +0x30 act as a parameter. Every branch shares the draw-entry list whose index is stored at
 * +0x64, the frame counter at +0x7C and the glyph count at +0x7E. The branch that allocates the
 * list and stores +0x64 has to run before any branch that reads it. While the step is below 2,
 * every call that reaches the end re-centres the list's first entry on the entity position.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled.Translation;

public static partial class ScriptFunctions_st0
{
    /// <summary>
    /// The caller must pass the entity address in A0. The method returns all results through memory
    /// and leaves S0–S6, RA and SP as it found them, except on the Dispatcher.Call path.
    /// </summary>
    private static void EntityRelicOrb_st0_Body(CpuContext c, IMemory m)
    {
        // Every entity, table and stack access below goes through this one wrapper over m.
        var sm = new ScriptMemory(m, "st0", 0x801C24CCu, true);
        // The 0x48-byte frame holds the saved registers at 0x28–0x44. It also holds the LoadTPage
        // stack arguments at 0x10–0x18 and a four-halfword block at 0x20–0x26. The restore
        // sequence at the end must mirror these offsets exactly.
        c.SP = c.SP -  0x0048u;
        sm.WriteU32(c.SP + 0x0030u, c.S2);
        // S2 is saved and restored by callees, so the entity address survives every call made
        // below.
        c.S2 = c.A0;
        sm.WriteU32(c.SP + 0x0044u, c.RA);
        sm.WriteU32(c.SP + 0x0040u, c.S6);
        sm.WriteU32(c.SP + 0x003Cu, c.S5);
        sm.WriteU32(c.SP + 0x0038u, c.S4);
        sm.WriteU32(c.SP + 0x0034u, c.S3);
        sm.WriteU32(c.SP + 0x002Cu, c.S1);
        sm.WriteU32(c.SP + 0x0028u, c.S0);
        c.V0 = sm.ReadU16(c.S2 + 0x0030u);
        c.V1 = sm.ReadU16(c.S2 + 0x002Cu);
        // Both arms compute the same S5. Step 0 only skips the early-exit test on the byte at
        // +0x48.
        if (c.V1 == 0u){
            c.S5 = (c.V0 & 0x7FFFu);
        } else {
            c.S5 = (c.V0 & 0x7FFFu);
            // For steps 1–4, a nonzero byte at +0x48 forces the step to 5. For example, step 2
            // with that byte set to 1 stores 5 and dispatches as step 5.
            c.V0 = (uint)(c.V1 < 0x0005u ? 1 : 0);
            if (c.V0 == 0u){
                c.V0 = (uint)(c.V1 < 0x000Au ? 1 : 0);
                // Steps 5 and above bypass the +0x48 test and carry V0 = (step < 10) into the
                // dispatch check.
                goto L_StepCheck;
            } else {
                c.V0 = (uint)(c.V1 < 0x000Au ? 1 : 0);
                c.V0 = sm.ReadU8(c.S2 + 0x0048u);
                if (c.V0 == 0u){
                    c.V0 = 0x0005u;
                } else {
                    c.V0 = 0x0005u;
                    sm.WriteU16(c.S2 + 0x002Cu, (ushort)(c.V0 & 0xFFFFu));
                    // The step is reloaded so the jump-table index below uses the forced value 5.
                    c.V1 = sm.ReadU16(c.S2 + 0x002Cu);
                }
            }
        }
        c.V0 = (uint)(c.V1 < 0x000Au ? 1 : 0);
        L_StepCheck:
        if (c.V0 == 0u){
            c.V0 = c.V1 << 0x2;
        } else {
            c.V0 = c.V1 << 0x2;
            // The table holds one 32-bit target per step at 0x801A7CD4 + step*4. Step 3, for
            // example, reads the word at 0x801A7CE0.
            c.At = 0x801A0000u;
            c.At = c.At + c.V0;
            c.V0 = sm.ReadU32(c.At + 0x7CD4u);
            // Targets listed here jump to the matching label in this method.
            switch (c.V0){
                case 0x801B7390u: goto L_801B7390;
                case 0x801B752Cu: goto L_801B752C;
                case 0x801B76B0u: goto L_801B76B0;
                case 0x801B77BCu: goto L_801B77BC;
                case 0x801B7874u: goto L_801B7874;
                case 0x801B79F4u: goto L_801B79F4;
                case 0x801B7A6Cu: goto L_801B7A6C;
                // An unlisted target is handed to Dispatcher.Call with the current registers, and
                // this method then returns at once.
                default: Dispatcher.Call(c, m, c.V0); return;
            }
            L_801B7390:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 +  0x0580u;
            c.S0 = 0x00000000u;
            c.RA = 0x801B73A0u;
            SoTN_st0.InitializeEntity_st0(c, m);
            // V1 is the base of the 32 halfwords at 0x801C2584. S0 is the index being tested.
            c.V1 = 0x801C0000u;
            c.V1 = c.V1 +  0x2584u;
            c.V0 = c.S0 << 0x10;
            L_SlotScan:
            Interrupts.Poll(c, m);
            // (int)(S0 << 16) >> 15 sign-extends S0 and doubles it into a byte offset. For
            // example, index 5 gives offset 10.
            c.V0 = (uint)((int)c.V0 >> 0xF);
            c.V0 = c.V0 + c.V1;
            c.V0 = sm.ReadU16(c.V0 + 0x0000u);
            // A zero entry ends the scan without incrementing S0, so S0 holds the free index.
            if (c.V0 == 0u){
                c.V0 = c.S0 + 0x0001u;
                goto L_SlotFound;
            } else {
                c.V0 = c.S0 + 0x0001u;
                c.S0 = c.V0;
                c.V0 = c.V0 << 0x10;
                c.V0 = (uint)((int)c.V0 >> 0x10);
                // The scan continues while the sign-extended index is below 32. If it runs out, S0
                // ends at 32.
                c.V0 = (uint)((int)c.V0 < 0x20 ? 1 : 0);
            }
            if (c.V0 != 0u){
                c.V0 = c.S0 << 0x10;
                goto L_SlotScan;
            }
            c.V0 = c.S0 << 0x10;
            L_SlotFound:
            c.V0 = c.S0 << 0x10;
            // S3 keeps the free index, which is passed to the call at 139. A value of 32 means no
            // entry was free.
            c.S3 = (uint)((int)c.V0 >> 0x10);
            c.V0 = (uint)((int)c.S3 < 0x20 ? 1 : 0);
            if (c.V0 == 0u){
                c.A0 = 0x00000004u;
            } else {
                c.A0 = 0x00000004u;
                // The call goes through the pointer stored at 0x8003C7B8 with A0 = 4 and A1 = 3.
                // Its result is sign-extended from 16 bits into S1, and -1 is treated as failure.
                c.V0 = 0x80040000u;
                c.V0 = sm.ReadU32(c.V0 - 0x3848u);
                c.A1 = 0x00000003u;
                c.RA = 0x801B7404u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 0x10;
                c.S1 = (uint)((int)c.V0 >> 0x10);
                c.V0 = 0xFFFFFFFFu;
                if (c.S1 != c.V0){
                    c.V1 = 0x00800000u;
                    goto L_PrimsAllocated;
                } else {
                    c.V1 = 0x00800000u;
                }
            }
            // When no entry is free or the call returns -1, the step is set back to 0. The next
            // call then starts the dispatch over, and the final block is skipped.
            sm.WriteU16(c.S2 + 0x002Cu, 0);
            goto L_Exit;
            L_PrimsAllocated:
            c.V0 = sm.ReadU32(c.S2 + 0x0034u);
            // Every later branch rebuilds its list address from this stored index.
            sm.WriteU32(c.S2 + 0x0064u, c.S1);
            // This sets bit 0x00800000 in the word at +0x34 and leaves the other bits unchanged.
            c.V0 = c.V0 | c.V1;
            c.V1 = c.S5 & 0xFFFFu;
            sm.WriteU32(c.S2 + 0x0034u, c.V0);
            // ((p*2 + p)*4 + p)*4 equals p*52, the row offset in the table whose address is stored
            // at 0x8003C830. For example, parameter 2 gives offset 104.
            c.V0 = c.V1 << 0x1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 0x2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000u;
            c.V1 = sm.ReadU32(c.V1 - 0x37D0u);
            c.V0 = c.V0 << 0x2;
            c.V0 = c.V0 + c.V1;
            // The two halfwords at row+0x2C and +0x2E, plus the free index in A2, are passed to
            // the function stored at 0x8003C82C.
            c.A0 = sm.ReadU16(c.V0 + 0x002Cu);
            c.A1 = sm.ReadU16(c.V0 + 0x002Eu);
            c.V0 = 0x80040000u;
            c.V0 = sm.ReadU32(c.V0 - 0x37D4u);
            c.A2 = c.S3;
            c.RA = 0x801B7470u;
            Dispatcher.Call(c, m, c.V0);
            // The same *52 pattern turns the allocated index into an address. Index 3 gives
            // 0x80086FEC + 156 = 0x80087088.
            c.V0 = c.S1 << 0x1;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 0x2;
            c.V0 = c.V0 + c.S1;
            c.V0 = c.V0 << 0x2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 +  0x6FECu;
            c.A2 = c.V0 + c.V1;
            // If the computed address is zero, the setup loop is skipped and control goes straight
            // to the final block.
            if (c.A2 == 0u){
                c.A3 = 0x00000000u;
                goto L_801B7A6C;
            } else {
                c.A3 = 0x00000000u;
            }
            // The bytes come from the free index, treated as an 8-wide grid of 16-unit cells.
            // Index 10 gives column 2 and row 1, which yields T0 = 0x21, A1 = 0x2F, A0 = 0x91, V1
            // = 0x9F and T1 = 0x1DA.
            c.T4 = 0x00000003u;
            c.T3 = 0x00000008u;
            c.T2 = 0x0000001Au;
            c.T1 = c.S0 + 0x01D0u;
            c.V1 = c.S0;
            c.V0 = c.V1 & 0x7u;
            c.V0 = c.V0 << 0x4;
            c.T0 = c.V0 | 0x00000001u;
            c.A1 = c.V0 | 0x0000000Fu;
            c.V1 = c.V1 & 0x18u;
            c.V1 = c.V1 << 0x1;
            c.A0 = c.V1 | 0x00000081u;
            c.V1 = c.V1 | 0x0000008Fu;
            L_OrbPrims:
            Interrupts.Poll(c, m);
            // A3 counts entries. Only the first entry (A3 = 0) gets the slot-derived bytes and the
            // value 2 at +0x32. Later entries get byte 3 at +0x07 and 8 at +0x32.
            if (c.A3 == 0u){
                c.V0 = 0x00000002u;
            } else {
                c.V0 = 0x00000002u;
                sm.WriteU8(c.A2 + 0x0007u, (byte)(c.T4 & 0xFFu));
                sm.WriteU16(c.A2 + 0x0032u, (ushort)(c.T3 & 0xFFFFu));
                goto L_OrbPrimTail;
            }
            sm.WriteU16(c.A2 + 0x001Au, (ushort)(c.T2 & 0xFFFFu));
            sm.WriteU16(c.A2 + 0x000Eu, (ushort)(c.T1 & 0xFFFFu));
            sm.WriteU8(c.A2 + 0x0024u, (byte)(c.T0 & 0xFFu));
            sm.WriteU8(c.A2 + 0x000Cu, (byte)(c.T0 & 0xFFu));
            sm.WriteU8(c.A2 + 0x0030u, (byte)(c.A1 & 0xFFu));
            sm.WriteU8(c.A2 + 0x0018u, (byte)(c.A1 & 0xFFu));
            sm.WriteU8(c.A2 + 0x0019u, (byte)(c.A0 & 0xFFu));
            sm.WriteU8(c.A2 + 0x000Du, (byte)(c.A0 & 0xFFu));
            sm.WriteU8(c.A2 + 0x0031u, (byte)(c.V1 & 0xFFu));
            sm.WriteU8(c.A2 + 0x0025u, (byte)(c.V1 & 0xFFu));
            sm.WriteU16(c.A2 + 0x0032u, (ushort)(c.V0 & 0xFFFFu));
            L_OrbPrimTail:
            c.V0 = 0x000000C0u;
            sm.WriteU16(c.A2 + 0x0026u, (ushort)(c.V0 & 0xFFFFu));
            // Each entry's first word links to the next entry, and a zero link ends the loop.
            c.A2 = sm.ReadU32(c.A2 + 0x0000u);
            if (c.A2 != 0u){
                c.A3 = c.A3 + 0x00000001u;
                goto L_OrbPrims;
            } else {
                c.A3 = c.A3 + 0x00000001u;
            }
            goto L_801B7A6C;
            L_801B752C:
            c.V0 = 0x80040000u;
            // This branch calls the function stored at 0x8003C7DC with A0 = 0x618.
            c.V0 = sm.ReadU32(c.V0 - 0x3824u);
            c.A0 = 0x00000618u;
            c.RA = 0x801B7540u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.SP + 0x0020u;
            c.A1 = 0x00000000u;
            c.A2 = 0x00000000u;
            c.A3 = 0x00000000u;
            // Byte 3 is stored at 0x80097964 + parameter, giving each parameter value its own
            // byte.
            c.V1 = c.S5 & 0xFFFFu;
            c.V0 = 0x00000003u;
            c.At = 0x80090000u;
            c.At = c.At + c.V1;
            sm.WriteU8(c.At + 0x7964u, (byte)(c.V0 & 0xFFu));
            // This builds four halfwords at SP+0x20 in the order 0, 0x100, 0x40, 0x10. A0 points
            // at them and A1–A3 are zero when DialogueGlyphs.Clear runs.
            c.V0 = 0x00000100u;
            sm.WriteU16(c.SP + 0x0022u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 0x00000040u;
            sm.WriteU16(c.SP + 0x0024u, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = 0x00000010u;
            sm.WriteU16(c.SP + 0x0020u, 0);
            sm.WriteU16(c.SP + 0x0026u, (ushort)(c.V0 & 0xFFFFu));
            c.RA = 0x801B7584u;
            DialogueGlyphs.Clear(c, sm);
            c.V1 = sm.ReadU32(c.S2 + 0x0064u);
            c.V0 = c.V1 << 0x1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 0x2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 0x2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 +  0x6FECu;
            c.A2 = c.V0 + c.V1;
            if (c.A2 == 0u){
                c.A3 = 0x00000000u;
            } else {
                c.A3 = 0x00000000u;
                c.A1 = 0x00000010u;
                c.V1 = 0x00000080u;
                c.A0 = 0x000000A7u;
                L_BannerPrims:
                Interrupts.Poll(c, m);
                // The first entry gets fixed values: type byte 6 at +0x07, 0xA0/0x10 halfwords,
                // 0x1F8 at +0x0E and 0x1FE at +0x26. It also gets 8 at +0x32, which comes from V0
                // set just before the jump.
                if (c.A3 != 0u){
                    c.V0 = 0x00000001u;
                } else {
                    c.V0 = 0x00000001u;
                    c.V0 = 0x00000006u;
                    sm.WriteU8(c.A2 + 0x0007u, (byte)(c.V0 & 0xFFu));
                    c.V0 = 0x000000A0u;
                    sm.WriteU16(c.A2 + 0x000Au, (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = 0x000000F0u;
                    sm.WriteU8(c.A2 + 0x0018u, (byte)(c.V0 & 0xFFu));
                    c.V0 = 0x000001F8u;
                    sm.WriteU16(c.A2 + 0x000Eu, (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = 0x000001FEu;
                    sm.WriteU16(c.A2 + 0x0026u, (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = 0x00000008u;
                    sm.WriteU16(c.A2 + 0x001Au, (ushort)(c.A1 & 0xFFFFu));
                    sm.WriteU16(c.A2 + 0x0008u, (ushort)(c.A1 & 0xFFFFu));
                    sm.WriteU8(c.A2 + 0x000Cu, 0);
                    sm.WriteU8(c.A2 + 0x000Du, 0);
                    sm.WriteU8(c.A2 + 0x0019u, (byte)(c.A1 & 0xFFu));
                    goto L_BannerPrimTail;
                }
                // Later entries have all four halfword pairs set to (0x80, 0xA7), which collapses
                // every corner onto one point. The opening step later widens them from there.
                sm.WriteU16(c.A2 + 0x002Cu, (ushort)(c.V1 & 0xFFFFu));
                sm.WriteU16(c.A2 + 0x0020u, (ushort)(c.V1 & 0xFFFFu));
                sm.WriteU16(c.A2 + 0x0014u, (ushort)(c.V1 & 0xFFFFu));
                sm.WriteU16(c.A2 + 0x0008u, (ushort)(c.V1 & 0xFFFFu));
                sm.WriteU16(c.A2 + 0x002Eu, (ushort)(c.A0 & 0xFFFFu));
                sm.WriteU16(c.A2 + 0x0022u, (ushort)(c.A0 & 0xFFFFu));
                sm.WriteU16(c.A2 + 0x0016u, (ushort)(c.A0 & 0xFFFFu));
                sm.WriteU16(c.A2 + 0x000Au, (ushort)(c.A0 & 0xFFFFu));
                // Twelve bytes, three per corner at +0x04, +0x10, +0x1C and +0x28, are cleared
                // before one of them is set again per corner.
                sm.WriteU8(c.A2 + 0x0028u, 0);
                sm.WriteU8(c.A2 + 0x001Cu, 0);
                sm.WriteU8(c.A2 + 0x0010u, 0);
                sm.WriteU8(c.A2 + 0x0004u, 0);
                sm.WriteU8(c.A2 + 0x0029u, 0);
                sm.WriteU8(c.A2 + 0x001Du, 0);
                sm.WriteU8(c.A2 + 0x0011u, 0);
                sm.WriteU8(c.A2 + 0x0005u, 0);
                sm.WriteU8(c.A2 + 0x002Au, 0);
                sm.WriteU8(c.A2 + 0x001Eu, 0);
                sm.WriteU8(c.A2 + 0x0012u, 0);
                // The second entry (A3 = 1) gets 0x80 in the third byte of each corner group.
                // Entries from the third on get it in the second byte instead.
                if (c.A3 != c.V0){
                    sm.WriteU8(c.A2 + 0x0006u, 0);
                } else {
                    sm.WriteU8(c.A2 + 0x0006u, 0);
                    sm.WriteU8(c.A2 + 0x002Au, (byte)(c.V1 & 0xFFu));
                    sm.WriteU8(c.A2 + 0x001Eu, (byte)(c.V1 & 0xFFu));
                    sm.WriteU8(c.A2 + 0x0012u, (byte)(c.V1 & 0xFFu));
                    sm.WriteU8(c.A2 + 0x0006u, (byte)(c.V1 & 0xFFu));
                    goto L_BannerColorDone;
                }
                sm.WriteU8(c.A2 + 0x0029u, (byte)(c.V1 & 0xFFu));
                sm.WriteU8(c.A2 + 0x001Du, (byte)(c.V1 & 0xFFu));
                sm.WriteU8(c.A2 + 0x0011u, (byte)(c.V1 & 0xFFu));
                sm.WriteU8(c.A2 + 0x0005u, (byte)(c.V1 & 0xFFu));
                L_BannerColorDone:
                c.V0 = 0x000001FDu;
                sm.WriteU16(c.A2 + 0x0026u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 0x00000011u;
                L_BannerPrimTail:
                sm.WriteU16(c.A2 + 0x0032u, (ushort)(c.V0 & 0xFFFFu));
                c.A2 = sm.ReadU32(c.A2 + 0x0000u);
                if (c.A2 != 0u){
                    c.A3 = c.A3 + 0x00000001u;
                    goto L_BannerPrims;
                } else {
                    c.A3 = c.A3 + 0x00000001u;
                }
            }
            // This advances the step by one through L_StoreStep and leaves the counter at +0x7C
            // alone.
            c.V0 = sm.ReadU16(c.S2 + 0x002Cu);
            c.V0 = c.V0 + 0x0001u;
            goto L_StoreStep;
            L_801B76B0:
            c.S1 = 0x00000000u;
            c.S4 = 0x00000000u;
            c.S3 = 0x00000000u;
            c.S6 = 0x801C0000u;
            c.S6 = c.S6 +  0x00B0u;
            // The first string's address comes from a 16-byte-stride table, found through the
            // pointer at 0x8003C850, indexed by the parameter.
            c.V1 = 0x80040000u;
            c.V1 = sm.ReadU32(c.V1 - 0x37B0u);
            c.V0 = c.S5 << 0x4;
            c.V0 = c.V0 + c.V1;
            c.S0 = sm.ReadU32(c.V0 + 0x0000u);
            L_GlyphScan:
            Interrupts.Poll(c, m);
            c.V1 = sm.ReadU8(c.S0 + 0x0000u);
            // A zero byte ends a string. The first time, scanning continues in the string whose
            // address is stored at 0x80181E5C. The second time, the loop finishes.
            if (c.V1 != 0u){
                c.S0 = c.S0 + 0x0001u;
            } else {
                c.S0 = c.S0 + 0x0001u;
                if (c.S4 != 0u){
                    c.S4 = 0x00000001u;
                    goto L_GlyphsDone;
                } else {
                    c.S4 = 0x00000001u;
                    c.S0 = 0x80180000u;
                    c.S0 = sm.ReadU32(c.S0 + 0x1E5Cu);
                    goto L_GlyphScan;
                }
            }
            // Two bytes form one 16-bit code with the first byte high. For example, bytes 0x12 and
            // 0x34 give 0x1234.
            c.V0 = sm.ReadU8(c.S0 + 0x0000u);
            c.S0 = c.S0 + 0x0001u;
            c.A1 = 0x00000001u;
            c.V1 = c.V1 << 0x8;
            c.V1 = c.V1 | c.V0;
            // The code is looked up through the function stored at 0x8003C800 with A1 = 1. A zero
            // result skips the glyph without counting it or moving S3.
            c.V0 = 0x80040000u;
            c.V0 = sm.ReadU32(c.V0 - 0x3800u);
            c.A0 = c.V1 & 0xFFFFu;
            c.RA = 0x801B772Cu;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.V0;
            if (c.A0 == 0u){
                c.V1 = c.S1 & 0xFFFFu;
            } else {
                c.V1 = c.S1 & 0xFFFFu;
                // (n*2 + n) << 5 equals n*96, the row offset for glyph n. Glyph 2 lands at S6 +
                // 192.
                c.V0 = c.V1 << 0x1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 0x5;
                c.V1 = c.V0 + c.S6;
                c.A3 = 0x00000000u;
                L_GlyphCopy:
                Interrupts.Poll(c, m);
                // 48 halfwords, 96 bytes in all, are copied from the lookup result into the row.
                c.V0 = sm.ReadU16(c.A0 + 0x0000u);
                c.A0 = c.A0 + 0x0002u;
                c.A3 = c.A3 + 0x0001u;
                sm.WriteU16(c.V1 + 0x0000u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = (uint)((int)c.A3 < 0x0030 ? 1 : 0);
                if (c.V0 != 0u){
                    c.V1 = c.V1 + 0x0002u;
                    goto L_GlyphCopy;
                }
                c.V1 = c.V1 + 0x0002u;
                // LoadTPage receives the row address, A1 = A2 = 0 and A3 = S3. The stack words
                // 0x100, 0x0C and 0x10 are passed at SP+0x10 to +0x18.
                c.V0 = c.S1 & 0xFFFFu;
                c.A0 = c.V0 << 0x1;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 0x5;
                c.A0 = c.A0 + c.S6;
                c.A1 = 0x00000000u;
                c.A2 = 0x00000000u;
                c.A3 = c.S3 & 0xFFFFu;
                c.V0 = 0x00000100u;
                sm.WriteU32(c.SP + 0x0010u, c.V0);
                c.V0 = 0x0000000Cu;
                sm.WriteU32(c.SP + 0x0014u, c.V0);
                c.V0 = 0x00000010u;
                sm.WriteU32(c.SP + 0x0018u, c.V0);
                c.RA = 0x801B77A4u;
                SoTN_main.LoadTPage(c, m);
                // S3 moves by 3 per stored glyph, so the fourth glyph is loaded at position 9.
                c.S3 = c.S3 + 0x0003u;
                c.S1 = c.S1 + 0x0001u;
            }
            goto L_GlyphScan;
            L_GlyphsDone:
            c.V0 = sm.ReadU16(c.S2 + 0x002Cu);
            sm.WriteU16(c.S2 + 0x007Eu, (ushort)(c.S1 & 0xFFFFu));
            goto L_ResetCounter;
            L_801B77BC:
            c.V1 = sm.ReadU32(c.S2 + 0x0064u);
            c.V0 = c.V1 << 0x1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 0x2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 0x2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A2 = sm.ReadU32(c.At + 0x6FECu);
            if (c.A2 == 0u){
                c.A3 = 0x00000000u;
                goto L_CounterStep;
            } else {
                c.A3 = 0x00000000u;
            }
            L_OpenPrims:
            Interrupts.Poll(c, m);
            // The second entry moves +0x20 left and +0x2C right by 3 per call. Later entries do
            // the same with +0x08 and +0x14. Starting from 0x80, eight calls reach 0x68 and 0x98.
            if (c.A3 == 0u){
                c.A0 = sm.ReadU16(c.A2 + 0x0016u);
                c.A1 = sm.ReadU16(c.A2 + 0x002Eu);
                c.V0 = sm.ReadU16(c.A2 + 0x0020u);
                c.V1 = sm.ReadU16(c.A2 + 0x002Cu);
                c.A0 = c.A0 - 0x0004u;
                c.A1 = c.A1 + 0x0002u;
                c.V0 = c.V0 - 0x0003u;
                c.V1 = c.V1 + 0x0003u;
                sm.WriteU16(c.A2 + 0x0020u, (ushort)(c.V0 & 0xFFFFu));
                sm.WriteU16(c.A2 + 0x002Cu, (ushort)(c.V1 & 0xFFFFu));
            } else {
                c.A0 = sm.ReadU16(c.A2 + 0x0016u);
                c.A1 = sm.ReadU16(c.A2 + 0x002Eu);
                c.V0 = sm.ReadU16(c.A2 + 0x0008u);
                c.V1 = sm.ReadU16(c.A2 + 0x0014u);
                c.A0 = c.A0 - 0x0002u;
                c.A1 = c.A1 + 0x0004u;
                c.V0 = c.V0 - 0x0003u;
                c.V1 = c.V1 + 0x0003u;
                sm.WriteU16(c.A2 + 0x0008u, (ushort)(c.V0 & 0xFFFFu));
                sm.WriteU16(c.A2 + 0x0014u, (ushort)(c.V1 & 0xFFFFu));
            }
            // Each changed vertical value is copied to its partner corner so that the paired
            // corners stay level.
            sm.WriteU16(c.A2 + 0x0016u, (ushort)(c.A0 & 0xFFFFu));
            sm.WriteU16(c.A2 + 0x000Au, (ushort)(c.A0 & 0xFFFFu));
            sm.WriteU16(c.A2 + 0x002Eu, (ushort)(c.A1 & 0xFFFFu));
            sm.WriteU16(c.A2 + 0x0022u, (ushort)(c.A1 & 0xFFFFu));
            c.A2 = sm.ReadU32(c.A2 + 0x0000u);
            if (c.A2 != 0u){
                c.A3 = c.A3 + 0x00000001u;
                goto L_OpenPrims;
            } else {
                c.A3 = c.A3 + 0x00000001u;
            }
            // This runs the shared eight-call counter, which advances the step once eight calls
            // have passed.
            goto L_CounterStep;
            L_801B7874:
            c.V1 = sm.ReadU32(c.S2 + 0x0064u);
            c.V0 = c.V1 << 0x1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 0x2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 0x2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A2 = sm.ReadU32(c.At + 0x6FECu);
            // S4 is the counter at +0x7C, and it runs from 0 to 7 in this branch.
            c.S4 = sm.ReadU16(c.S2 + 0x007Cu);
            if (c.A2 == 0u){
                c.A3 = 0x00000000u;
            } else {
                c.A3 = 0x00000000u;
                // A0 = 120*counter/7, using a multiply-high by 0x92492493, an add, a shift and a
                // sign correction. For counter 4, 480 gives HI = -206, then 274 after the add,
                // then 68 after the shift. Counter 7 gives 120.
                c.V0 = 0x92490000u;
                c.V0 = c.V0 | 0x00002493u;
                c.A1 = c.S4 & 0xFFFFu;
                c.A0 = c.A1 << 0x4;
                c.A0 = c.A0 - c.A1;
                c.A0 = c.A0 << 0x3;
                long product = (long)(int)c.A0 * (int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 0x20);
                // T1 = 0x80 - 12*(counter+1) and T0 = 0x80 + 12*(counter+1). Counter 0 gives 0x74
                // and 0x8C.
                c.V1 = c.A1 + 0x0001u;
                c.V0 = c.V1 << 0x1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 0x2;
                c.V1 = 0x00000080u;
                c.T1 = c.V1 - c.V0;
                c.T0 = c.V0 + 0x80u;
                // A1 = counter*2 indexes the four 8-halfword tables at 0x80181E60, 0x80181E70,
                // 0x80181E80 and 0x80181E90. Each value read from them is offset by 0xA7.
                c.A1 = c.A1 << 0x1;
                c.V0 = c.HI;
                c.V0 = c.V0 + c.A0;
                c.V0 = (uint)((int)c.V0 >> 0x2);
                c.A0 = (uint)((int)c.A0 >> 0x1F);
                c.A0 = c.V0 - c.A0;
                L_ScrollPrims:
                Interrupts.Poll(c, m);
                // The second entry and the later entries take mirrored copies of the same computed
                // positions.
                if (c.A3 != 0u){
                    c.V0 = c.A0 + 0x0068u;
                } else {
                    c.V0 = c.A0 + 0x0068u;
                    sm.WriteU16(c.A2 + 0x0020u, (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = 0x00000098u;
                    c.V0 = c.V0 - c.A0;
                    sm.WriteU16(c.A2 + 0x0014u, (ushort)(c.T1 & 0xFFFFu));
                    sm.WriteU16(c.A2 + 0x0008u, (ushort)(c.T0 & 0xFFFFu));
                    sm.WriteU16(c.A2 + 0x002Cu, (ushort)(c.V0 & 0xFFFFu));
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V0 = sm.ReadU16(c.At + 0x1E70u);
                    c.V0 = c.V0 + 0x00A7u;
                    sm.WriteU16(c.A2 + 0x0016u, (ushort)(c.V0 & 0xFFFFu));
                    sm.WriteU16(c.A2 + 0x000Au, (ushort)(c.V0 & 0xFFFFu));
                    // One byte pair drops by 0x10 per call. From 0x80, as the banner setup leaves
                    // it, it reaches 0 after eight calls.
                    c.V0 = sm.ReadU8(c.A2 + 0x002Au);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V1 = sm.ReadU16(c.At + 0x1E60u);
                    c.V0 = c.V0 - 0x0010u;
                    c.V1 = c.V1 + 0x00A7u;
                    sm.WriteU8(c.A2 + 0x002Au, (byte)(c.V0 & 0xFFu));
                    sm.WriteU8(c.A2 + 0x001Eu, (byte)(c.V0 & 0xFFu));
                    goto L_ScrollPrimTail;
                }
                sm.WriteU16(c.A2 + 0x0008u, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = 0x00000098u;
                c.V0 = c.V0 - c.A0;
                sm.WriteU16(c.A2 + 0x0014u, (ushort)(c.V0 & 0xFFFFu));
                sm.WriteU16(c.A2 + 0x002Cu, (ushort)(c.T1 & 0xFFFFu));
                sm.WriteU16(c.A2 + 0x0020u, (ushort)(c.T0 & 0xFFFFu));
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V0 = sm.ReadU16(c.At + 0x1E80u);
                c.V0 = c.V0 + 0x00A7u;
                sm.WriteU16(c.A2 + 0x0016u, (ushort)(c.V0 & 0xFFFFu));
                sm.WriteU16(c.A2 + 0x000Au, (ushort)(c.V0 & 0xFFFFu));
                c.V0 = sm.ReadU8(c.A2 + 0x0011u);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V1 = sm.ReadU16(c.At + 0x1E90u);
                c.V0 = c.V0 - 0x0010u;
                c.V1 = c.V1 + 0x00A7u;
                sm.WriteU8(c.A2 + 0x0011u, (byte)(c.V0 & 0xFFu));
                sm.WriteU8(c.A2 + 0x0005u, (byte)(c.V0 & 0xFFu));
                L_ScrollPrimTail:
                sm.WriteU16(c.A2 + 0x002Eu, (ushort)(c.V1 & 0xFFFFu));
                sm.WriteU16(c.A2 + 0x0022u, (ushort)(c.V1 & 0xFFFFu));
                c.A2 = sm.ReadU32(c.A2 + 0x0000u);
                if (c.A2 != 0u){
                    c.A3 = c.A3 + 0x00000001u;
                    goto L_ScrollPrims;
                } else {
                    c.A3 = c.A3 + 0x00000001u;
                }
            }
            L_CounterStep:
            c.V0 = sm.ReadU16(c.S2 + 0x007Cu);
            c.V1 = 0x00000008u;
            c.V0 = c.V0 + 0x0001u;
            sm.WriteU16(c.S2 + 0x007Cu, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = c.V0 & 0xFFFFu;
            if (c.V0 != c.V1){
                goto L_801B7A6C;
            }
            c.V0 = sm.ReadU16(c.S2 + 0x002Cu);
            L_ResetCounter:
            sm.WriteU16(c.S2 + 0x007Cu, 0);
            // V0 holds the current step on both paths into this label. The step advances by one
            // and the counter restarts at 0.
            c.V0 = c.V0 + 0x0001u;
            L_StoreStep:
            sm.WriteU16(c.S2 + 0x002Cu, (ushort)(c.V0 & 0xFFFFu));
            goto L_801B7A6C;
            L_801B79F4:
            c.V1 = sm.ReadU32(c.S2 + 0x0064u);
            c.A0 = sm.ReadU16(c.S2 + 0x007Eu);
            c.V0 = c.V1 << 0x1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 0x2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 0x2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 +  0x6FECu;
            c.A2 = c.V0 + c.V1;
            c.V1 = c.A0 << 0x1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 0x1;
            c.V0 = 0x00000080u;
            c.V0 = c.V0 - c.V1;
            sm.WriteU16(c.A2 + 0x0008u, (ushort)(c.V0 & 0xFFFFu));
            sm.WriteU16(c.A2 + 0x0032u, 0);
            // If the counter enters this step at zero, the 257th call pushes it to 0x101. That
            // call destroys the entity and skips the final block.
            c.V0 = sm.ReadU16(c.S2 + 0x007Cu);
            c.V0 = c.V0 + 0x0001u;
            sm.WriteU16(c.S2 + 0x007Cu, (ushort)(c.V0 & 0xFFFFu));
            c.V0 = sm.ReadU16(c.S2 + 0x007Cu);
            c.V0 = (uint)(c.V0 < 0x0101u ? 1 : 0);
            if (c.V0 == 0u){
                c.A0 = c.S2;
                c.RA = 0x801B7A64u;
                SoTN_st0.DestroyEntity_st0(c, m);
                goto L_Exit;
            }
        }
        L_801B7A6C:
        c.V0 = sm.ReadU16(c.S2 + 0x002Cu);
        c.V0 = (uint)(c.V0 < 0x0002u ? 1 : 0);
        if (c.V0 != 0u){
            c.V1 = sm.ReadU32(c.S2 + 0x0064u);
            c.A0 = 0x80080000u;
            c.A0 = c.A0 +  0x6FECu;
            c.V0 = c.V1 << 0x1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 0x2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 0x2;
            c.V1 = sm.ReadU16(c.S2 + 0x0002u);
            c.A2 = c.V0 + c.A0;
            c.V0 = c.V1 - 0x0007u;
            c.V1 = c.V1 + 0x0007u;
            sm.WriteU16(c.A2 + 0x0020u, (ushort)(c.V0 & 0xFFFFu));
            sm.WriteU16(c.A2 + 0x0008u, (ushort)(c.V0 & 0xFFFFu));
            sm.WriteU16(c.A2 + 0x002Cu, (ushort)(c.V1 & 0xFFFFu));
            sm.WriteU16(c.A2 + 0x0014u, (ushort)(c.V1 & 0xFFFFu));
            c.V0 = sm.ReadU16(c.S2 + 0x0006u);
            c.V1 = c.V0 - 0x0007u;
            c.V0 = c.V0 + 0x0007u;
            sm.WriteU16(c.A2 + 0x0016u, (ushort)(c.V1 & 0xFFFFu));
            sm.WriteU16(c.A2 + 0x000Au, (ushort)(c.V1 & 0xFFFFu));
            sm.WriteU16(c.A2 + 0x002Eu, (ushort)(c.V0 & 0xFFFFu));
            sm.WriteU16(c.A2 + 0x0022u, (ushort)(c.V0 & 0xFFFFu));
        }
        L_Exit:
        c.RA = sm.ReadU32(c.SP + 0x0044u);
        c.S6 = sm.ReadU32(c.SP + 0x0040u);
        c.S5 = sm.ReadU32(c.SP + 0x003Cu);
        c.S4 = sm.ReadU32(c.SP + 0x0038u);
        c.S3 = sm.ReadU32(c.SP + 0x0034u);
        c.S2 = sm.ReadU32(c.SP + 0x0030u);
        c.S1 = sm.ReadU32(c.SP + 0x002Cu);
        c.S0 = sm.ReadU32(c.SP + 0x0028u);
        c.SP = c.SP + 0x0048u;
    }
}
