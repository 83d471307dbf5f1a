/*
 * Two per-frame update routines for short-lived effect entities, written against an emulated CPU
 * context: the entity address arrives in A0, fields are read and written through PSMemory at fixed
 * byte offsets, and callee-saved registers live in a stack frame that each routine opens and
 * closes itself. Each routine first checks a global flag word and, if bit value 4 is set, goes
 * straight to DestroyEntity_rbo0. Otherwise the halfword at offset 44 selects the work: 0 runs a
 * setup block and then continues into the per-frame update, 1 runs only the update, and any other
 * value returns untouched. Each update ends with AnimateEntity_rbo0, and a zero result from it
 * destroys the entity.
 */
namespace Recompiled
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::ZalriVel.Runtime.Context;
    using global::ZalriVel.Runtime.Memory;

    public static partial class SoTN_rbo0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityFlameAttack(CpuContext c, IMemory m)
        {
            // The cast assumes every IMemory passed in is a PSMemory; any other implementation
            // throws InvalidCastException here.
            PSMemory p = (PSMemory)m;
            c.V0 = 2149056512u;
            c.V0 = p.ReadU32(c.V0 + 1712u);
            // Opens a 40-byte frame that holds S0 and RA; every exit path goes through the restore
            // at the end, so the two adjustments stay balanced.
            c.SP = c.SP - 40u;
            p.WriteU32(c.SP + 32u, c.S0);
            c.S0 = c.A0;
            c.V0 = c.V0 & 4u;
            // RA is stored on both branches because the shared epilogue reloads it whichever way
            // control goes.
            if (c.V0 != 0) { p.WriteU32(c.SP + 36u, c.RA); goto L_80150D18; }
            p.WriteU32(c.SP + 36u, c.RA);
            c.V1 = p.ReadU16(c.S0 + 44u);
            // Step 0 falls into setup, step 1 skips to the update, and anything else jumps
            // straight to the epilogue.
            if (c.V1 != 0) { c.V0 = 1u; if (c.V1 != c.V0) goto L_80150DF8; }
            else
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1328u;
                c.RA = 2149157552u;
                InitializeEntity_rbo0(c, m);
                c.V1 = p.ReadU16(c.S0 + 20u);
                c.V0 = 7u;
                p.WriteU8(c.S0 + 25u, (byte)(c.V0));
                c.V0 = 48u;
                p.WriteU8(c.S0 + 24u, (byte)(c.V0));
                // As a 16-bit value this is -1024, the starting value that the per-frame step then
                // moves by 32 or 64.
                c.V0 = 4294966272u;
                p.WriteU16(c.S0 + 30u, (ushort)(c.V0));
                c.V0 = 64u;
                p.WriteU16(c.S0 + 26u, (ushort)(c.V0));
                c.V0 = 128u;
                p.WriteU16(c.S0 + 28u, (ushort)(c.V0));
                // Horizontal speed is -196608 when the halfword at 20 is zero and 131072
                // otherwise; the OR below turns these into -163840 and 163840.
                if (c.V1 == 0) { c.V0 = 4294770688u; }
                else
                {
                    c.V0 = 4294770688u;
                    c.V0 = 131072u;
                }
                c.V0 = c.V0 | 32768u;
                p.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = p.ReadU16(c.S0 + 48u);
                // A nonzero halfword at 48 gives vertical speed -16384, zero gives 16384.
                if (c.V0 != 0) { c.V0 = 4294950912u; }
                else
                {
                    c.V0 = 4294950912u;
                    c.V0 = 16384u;
                }
                p.WriteU32(c.S0 + 12u, c.V0);
                c.V0 = 1u;
                p.WriteU16(c.S0 + 60u, (ushort)(c.V0));
                c.V0 = 3u;
                p.WriteU8(c.S0 + 71u, (byte)(c.V0));
                p.WriteU8(c.S0 + 70u, (byte)(c.V0));
            }
            // With 48 set, the value at 30 climbs by 32 only while below -384, so from -1024 it
            // stops at -384 after 20 frames and is not written again.
            c.V0 = p.ReadU16(c.S0 + 48u);
            if (c.V0 != 0) { c.V0 = (uint)(int)(short)p.ReadU16(c.S0 + 30u); c.V1 = c.V0; c.V0 = (int)(c.V0) < (int)-384 ? 1u : 0u; if (c.V0 == 0) { c.V0 = c.V1 + 32u; }
                else
                {
                    c.V0 = c.V1 + 32u;
                    p.WriteU16(c.S0 + 30u, (ushort)(c.V0));
                }
            }
            else
            {
                c.V0 = (uint)(int)(short)p.ReadU16(c.S0 + 30u);
                c.V1 = c.V0;
                // Otherwise it falls by 64 per frame until it is below -1791, then by 32, and the
                // word at 12 also loses 2048 each frame.
                c.V0 = (int)(c.V0) < (int)-1791 ? 1u : 0u;
                if (c.V0 != 0) { c.V0 = c.V1 - 32u; }
                else
                {
                    c.V0 = c.V1 - 32u;
                    c.V0 = c.V1 - 64u;
                }
                p.WriteU16(c.S0 + 30u, (ushort)(c.V0));
                c.V0 = p.ReadU32(c.S0 + 12u);
                c.V0 = c.V0 - 2048u;
                p.WriteU32(c.S0 + 12u, c.V0);
            }
            // Both halfwords grow without a limit and wrap at 16 bits.
            c.V0 = p.ReadU16(c.S0 + 26u);
            c.V1 = p.ReadU16(c.S0 + 28u);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 + 1u;
            p.WriteU16(c.S0 + 26u, (ushort)(c.V0));
            p.WriteU16(c.S0 + 28u, (ushort)(c.V1));
            c.RA = 2149157784u;
            MoveEntity_rbo0(c, m);
            // The word at 12 is read after MoveEntity_rbo0 and reduced by 512 on every frame,
            // whichever branch runs.
            c.V0 = p.ReadU32(c.S0 + 12u);
            c.V1 = p.ReadU16(c.S0 + 80u);
            c.V0 = c.V0 - 512u;
            c.V1 = c.V1 < 7u ? 1u : 0u;
            if (c.V1 != 0) { p.WriteU32(c.S0 + 12u, c.V0); }
            else
            {
                p.WriteU32(c.S0 + 12u, c.V0);
                // Once the halfword at 80 reaches 7, horizontal speed loses a 32nd per frame
                // through an arithmetic shift, so 163840 becomes 158720.
                c.V0 = p.ReadU32(c.S0 + 8u);
                c.V1 = (uint)((int)c.V0 >> 5);
                c.V0 = c.V0 - c.V1;
                p.WriteU32(c.S0 + 8u, c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3288u;
            c.A1 = c.S0;
            c.RA = 2149157844u;
            AnimateEntity_rbo0(c, m);
            // A nonzero animation result keeps the entity; zero falls through to
            // DestroyEntity_rbo0.
            if (c.V0 != 0) { c.A0 = c.S0; goto L_80150DF8; }
            c.A0 = c.S0;
            L_80150D18:
            c.RA = 2149157860u;
            DestroyEntity_rbo0(c, m);
            L_80150DF8:
            c.RA = p.ReadU32(c.SP + 36u);
            c.S0 = p.ReadU32(c.SP + 32u);
            c.SP = c.SP + 40u;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityPetrifyCloud(CpuContext c, IMemory m)
        {
            // Same flow as above, with a 56-byte frame that saves S0, S1 and RA because S0 is
            // needed across the rcos and rsin calls.
            PSMemory p = (PSMemory)m;
            c.V0 = 2149056512u;
            c.V0 = p.ReadU32(c.V0 + 1712u);
            c.SP = c.SP - 56u;
            p.WriteU32(c.SP + 44u, c.S1);
            c.S1 = c.A0;
            p.WriteU32(c.SP + 48u, c.RA);
            c.V0 = c.V0 & 4u;
            if (c.V0 != 0) { p.WriteU32(c.SP + 40u, c.S0); goto L_80150E00; }
            p.WriteU32(c.SP + 40u, c.S0);
            c.V1 = p.ReadU16(c.S1 + 44u);
            // Step 1 jumps to the update label, and any step other than 0 or 1 returns.
            if (c.V1 == 0) { c.V0 = 1u; }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0) goto L_80150EE4;
                goto L_80150D38;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1340u;
            c.RA = 2149157964u;
            InitializeEntity_rbo0(c, m);
            c.V0 = 48u;
            p.WriteU8(c.S1 + 24u, (byte)(c.V0));
            c.V0 = 745u;
            p.WriteU16(c.S1 + 22u, (ushort)(c.V0));
            c.V0 = 8u;
            p.WriteU8(c.S1 + 25u, (byte)(c.V0));
            c.V0 = 64u;
            p.WriteU8(c.S1 + 108u, (byte)(c.V0));
            // Byte 25 was just set to 8, so the OR leaves it at 15.
            c.V0 = p.ReadU8(c.S1 + 25u);
            c.V1 = 128u;
            p.WriteU16(c.S1 + 28u, (ushort)(c.V1));
            p.WriteU16(c.S1 + 26u, (ushort)(c.V1));
            c.V0 = c.V0 | 7u;
            p.WriteU8(c.S1 + 25u, (byte)(c.V0));
            c.RA = 2149158024u;
            Random_rbo0(c, m);
            // With a random result r, the angle is 2r+768 sign-extended to 16 bits and the
            // halfword at 30 becomes 2r-256; for r=10 these are 788 and -236.
            c.V0 = c.V0 << 1;
            c.S0 = c.V0 + 768u;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.V0 = c.V0 - 256u;
            p.WriteU16(c.S1 + 30u, (ushort)(c.V0));
            c.RA = 2149158056u;
            // rcos and rsin both take the angle from A0, which is why A0 is reloaded from S0
            // before the second call.
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // The cosine is scaled by 18 (9v doubled) into horizontal speed, and the sine by 20
            // (5v times 4) into vertical speed.
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 1;
            p.WriteU32(c.S1 + 8u, c.V1);
            c.RA = 2149158080u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 1u;
            p.WriteU16(c.S1 + 60u, (ushort)(c.V0));
            c.V0 = 4u;
            p.WriteU32(c.S1 + 12u, c.V1);
            p.WriteU8(c.S1 + 71u, (byte)(c.V0));
            p.WriteU8(c.S1 + 70u, (byte)(c.V0));
            L_80150D38:
            c.RA = 2149158124u;
            MoveEntity_rbo0(c, m);
            // After moving, vertical speed grows by a 32nd and horizontal speed by a 16th each
            // frame.
            c.V1 = p.ReadU32(c.S1 + 12u);
            c.A0 = p.ReadU32(c.S1 + 8u);
            c.V0 = (uint)((int)c.V1 >> 5);
            c.V0 = c.V0 + c.V1;
            p.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = (uint)((int)c.A0 >> 4);
            c.V0 = c.V0 + c.A0;
            // The sum of the signed halfword at 6 and a signed global halfword gives a level that
            // is compared against 217 and 225.
            c.V1 = (uint)(int)(short)p.ReadU16(c.S1 + 6u);
            c.A0 = 2147942400u;
            c.A0 = c.A0 + 12434u;
            p.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = (uint)(int)(short)p.ReadU16(c.A0);
            c.V1 = c.V1 + c.V0;
            c.V0 = (int)(c.V1) < (int)217 ? 1u : 0u;
            // At 217 or more, bit value 4 of byte 25 is cleared, and at 225 or more the halfword
            // at 6 is set so that the sum becomes exactly 224.
            if (c.V0 == 0)
            {
                c.V0 = p.ReadU8(c.S1 + 25u);
                c.V0 = c.V0 & 251u;
                p.WriteU8(c.S1 + 25u, (byte)(c.V0));
                c.V0 = (int)(c.V1) < (int)225 ? 1u : 0u;
                if (c.V0 != 0) { c.V0 = 224u; }
                else
                {
                    c.V0 = 224u;
                    c.V1 = p.ReadU16(c.A0);
                    c.V0 = c.V0 - c.V1;
                    p.WriteU16(c.S1 + 6u, (ushort)(c.V0));
                }
                // Past that level, vertical speed loses a quarter each frame while horizontal
                // speed keeps growing by a 64th.
                c.V0 = p.ReadU32(c.S1 + 12u);
                c.A0 = p.ReadU32(c.S1 + 8u);
                c.V1 = (uint)((int)c.V0 >> 2);
                c.V0 = c.V0 - c.V1;
                p.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = (uint)((int)c.A0 >> 6);
                // The halfword at 26 grows by 1 only while it is below 384.
                c.V1 = (uint)(int)(short)p.ReadU16(c.S1 + 26u);
                c.V0 = c.V0 + c.A0;
                p.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = c.V1;
                c.V1 = (int)(c.V1) < (int)384 ? 1u : 0u;
                if (c.V1 == 0) { c.V0 = c.V0 + 1u; }
                else
                {
                    c.V0 = c.V0 + 1u;
                    p.WriteU16(c.S1 + 26u, (ushort)(c.V0));
                }
                // The halfword at 28 shrinks by 2 only while it is 65 or more, so it settles at 63
                // or 64.
                c.V0 = (uint)(int)(short)p.ReadU16(c.S1 + 28u);
                c.V1 = c.V0;
                c.V0 = (int)(c.V0) < (int)65 ? 1u : 0u;
                if (c.V0 != 0) { c.V0 = c.V1 - 2u; }
                else
                {
                    c.V0 = c.V1 - 2u;
                    p.WriteU16(c.S1 + 28u, (ushort)(c.V0));
                }
            }
            else
            {
                // Below the level, both halfwords are set to the halfword at 28 plus 2 while it is
                // under 256.
                c.V0 = (uint)(int)(short)p.ReadU16(c.S1 + 28u);
                c.V1 = c.V0;
                c.V0 = (int)(c.V0) < (int)256 ? 1u : 0u;
                if (c.V0 == 0) { c.V0 = c.V1 + 2u; }
                else
                {
                    c.V0 = c.V1 + 2u;
                    p.WriteU16(c.S1 + 28u, (ushort)(c.V0));
                    p.WriteU16(c.S1 + 26u, (ushort)(c.V0));
                }
            }
            // Starting from 64 at setup, byte 108 rises by 2 per frame and stops at 160 after 48
            // frames.
            c.V0 = p.ReadU8(c.S1 + 108u);
            c.V0 = c.V0 < 160u ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = p.ReadU8(c.S1 + 108u);
                c.V0 = c.V0 + 2u;
                p.WriteU8(c.S1 + 108u, (byte)(c.V0));
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3316u;
            c.A1 = c.S1;
            c.RA = 2149158408u;
            AnimateEntity_rbo0(c, m);
            // A zero result from AnimateEntity_rbo0 destroys the entity; a nonzero one skips to
            // the epilogue.
            if (c.V0 != 0) { c.A0 = c.S1; goto L_80150EE4; }
            c.A0 = c.S1;
            L_80150E00:
            c.RA = 2149158424u;
            DestroyEntity_rbo0(c, m);
            L_80150EE4:
            c.RA = p.ReadU32(c.SP + 48u);
            c.S1 = p.ReadU32(c.SP + 44u);
            c.S0 = p.ReadU32(c.SP + 40u);
            c.SP = c.SP + 56u;
            return;
        }
    }
}
