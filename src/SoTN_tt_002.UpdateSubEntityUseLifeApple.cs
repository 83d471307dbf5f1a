/*
 * Runs one frame of a state machine for the entity passed in A0, which stays in S3. The u16 step
 * at offset 44 selects a handler through a six-entry table of code addresses. Handlers advance
 * timers and sizes stored in the entity and bump the step when a limit is reached. Most paths end
 * in a shared tail that copies the entity's X position and sizes into a chain of 52-byte records,
 * linked through their first word. The setup step gets a record index into offset 100 and fills
 * the chain with curved offsets from rcos and rsin, and later steps grow, hold and shrink the
 * shape until the entity is destroyed; a small forwarding method follows.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_tt_002
    {
        /// <summary>
        /// Saves S0 to S4 and RA in a 40-byte stack frame, keeps the entity pointer in S3 and runs
        /// the current step. The final epilogue restores those registers from the same slots. Steps
        /// of 6 or more skip the table and only run the drawing tail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateSubEntityUseLifeApple(CpuContext ctx, IMemory mem)
        {
            var c = ctx;
            var m = (PSMemory)mem;
            c.SP = c.SP - 40u;
            m.WriteU32((uint)(c.SP + 28u), c.S3);
            c.S3 = c.A0;
            m.WriteU32((uint)(c.SP + 36u), c.RA);
            m.WriteU32((uint)(c.SP + 32u), c.S4);
            m.WriteU32((uint)(c.SP + 24u), c.S2);
            m.WriteU32((uint)(c.SP + 20u), c.S1);
            m.WriteU32((uint)(c.SP + 16u), c.S0);
            // Step counter: values 0 to 5 index the table below, and any larger value goes
            // straight to the shared drawing tail at L_8001E9E4.
            c.V1 = (uint)m.ReadU16((uint)(c.S3 + 44u));
            c.V0 = ((uint)c.V1 < (uint)6u)? 1u : 0u;
            if (c.V0 != 0) goto L_8001E470;
            c.V0 = (uint)c.V1 << 2;
            goto L_8001E9E4;
        L_8001E470:
            c.V0 = (uint)c.V1 << 2;
            c.At = 2148990976u;
            c.At = (uint)((uint)c.At + (uint)c.V0);
            c.V0 = (uint)m.ReadU32((uint)(c.At + 14680u));
            uint jumpTarget = c.V0;
            if (jumpTarget == 2149026412u) goto L_8001E7CC;
            if (jumpTarget == 2149026568u) goto L_8001E818;
            if (jumpTarget == 2149026532u) goto L_8001E804;
            if (jumpTarget == 2149023116u) goto L_8001E58C;
            if (jumpTarget == 2149022900u) goto L_8001E48C;
            if (jumpTarget == 2149023060u) goto L_8001E560;
            if (jumpTarget == 2149022940u) goto L_8001E50C;
            if (jumpTarget == 2149022972u) goto L_8001E534;
            if (jumpTarget == 2149022480u) goto L_8001E464;
            if (jumpTarget == 2149026512u) goto L_8001E7E0;
            if (jumpTarget == 2149026476u) goto L_8001E7B4;
            if (jumpTarget == 2149026604u) goto L_8001E894;
            if (jumpTarget == 2149026732u) goto L_8001E990;
            if (jumpTarget == 2149026764u) goto L_8001E9C0;
            if (jumpTarget == 2149026696u) goto L_8001E97C;
            Dispatcher.Call(c, mem, c.V0);
            return;
        L_8001E464:
            c.A0 = 3u;
            c.V0 = 2147745792u;
            c.V0 = (uint)m.ReadU32((uint)(c.V0 - 14408u));
            c.A1 = 10u;
            c.RA = 2149022504u;
            Dispatcher.Call(c, mem, c.V0);
            c.V0 = (uint)c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 4294967295u;
            m.WriteU32((uint)(c.S3 + 100u), c.V0);
            if (c.V0 == c.V1) goto L_8001E5E8;
            // The u16 at offset 20 picks the direction of a 4-unit nudge to the signed X at offset
            // 2: nonzero moves X down by 4 and zero moves it up by 4. On the zero path the
            // subtraction result is replaced by the addition before it is stored.
            c.V0 = 209715200u;
            m.WriteU32((uint)(c.S3 + 52u), c.V0);
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 20u));
            c.V1 = (uint)(int)(short)m.ReadU16((uint)(c.S3 + 2u));
            if (c.V0 == 0) goto L_8001E544;
            c.V0 = (uint)((uint)c.V1 - 4u);
            goto L_8001E54C;
        L_8001E544:
            c.V0 = (uint)c.V1 - 4u;
            c.V0 = (uint)((uint)c.V1 + 4u);
        L_8001E54C:
            c.V1 = (uint)m.ReadU32((uint)(c.S3 + 100u));
            c.A0 = 448u;
            m.WriteU16((uint)(c.S3 + 2u), (ushort)c.V0);
            // Multiplies the index by 52 with shifts and adds, going 3i, 12i, 13i, 52i. Index 3
            // gives 156, so S2 points at the fourth 52-byte record from the base.
            c.V0 = (uint)c.V1 << 1;
            c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
            c.V0 = (uint)c.V0 << 2;
            c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
            c.V0 = (uint)c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = (uint)((uint)c.V1 + (uint)28652u);
            c.S2 = (uint)((uint)c.V0 + (uint)c.V1);
            // The indexed record and the one its first word points to both get 255 in the byte
            // groups at 16 to 18 and 40 to 42, plus the constants 448 and 1077 at offsets 38 and
            // 50.
            c.V0 = 255u;
            c.V1 = 1077u;
            m.WriteU8((uint)(c.S2 + 42u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 18u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 41u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 17u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 40u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 16u), (byte)c.V0);
            m.WriteU16((uint)(c.S2 + 38u), (ushort)c.A0);
            m.WriteU16((uint)(c.S2 + 50u), (ushort)c.V1);
            c.S2 = (uint)m.ReadU32((uint)c.S2);
            // S4 counts eight more records; each pass follows the link word before writing, so the
            // loop fills the third to tenth records of the chain.
            c.S4 = 0u;
            m.WriteU8((uint)(c.S2 + 42u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 18u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 41u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 17u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 40u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 16u), (byte)c.V0);
            m.WriteU16((uint)(c.S2 + 38u), (ushort)c.A0);
            m.WriteU16((uint)(c.S2 + 50u), (ushort)c.V1);
        L_8001E61C:
            Interrupts.Poll(ctx, mem);
            // S1 holds angle i*256 and S0 angle (i+1)*256, so each record spans one 256-unit step
            // and the eight records together cover angles 0 through 2048.
            c.S1 = (uint)c.S4 << 8;
            c.A0 = (uint)c.S1;
            c.V0 = (uint)((uint)c.S4 + 1u);
            c.S2 = (uint)m.ReadU32((uint)c.S2);
            c.V1 = (uint)m.ReadU16((uint)(c.S3 + 2u));
            c.S4 = (uint)c.V0;
            // Both points of the record start at the entity X, with zero at offsets 22 and 10.
            m.WriteU16((uint)(c.S2 + 20u), (ushort)c.V1);
            m.WriteU16((uint)(c.S2 + 8u), (ushort)c.V1);
            m.WriteU16((uint)(c.S2 + 22u), (ushort)0u);
            m.WriteU16((uint)(c.S2 + 10u), (ushort)0u);
            c.RA = 2149022720u;
            SoTN_main.rcos(ctx, mem);
            c.S0 = (uint)c.S4 << 8;
            c.A0 = (uint)c.S0;
            // Scales the cosine: 3*v<<5 is 96*v, followed by an arithmetic shift by 12. With
            // v=4096 this gives 96 and with v=-4096 it gives -96; the result is added to X for
            // offset 32 (first angle) and offset 44 (second angle).
            c.V1 = (uint)c.V0 << 1;
            c.V1 = (uint)((uint)c.V1 + (uint)c.V0);
            c.V1 = (uint)c.V1 << 5;
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 2u));
            c.V1 = (uint)(int)((int)c.V1 >> 12);
            c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
            m.WriteU16((uint)(c.S2 + 32u), (ushort)c.V0);
            c.RA = 2149022760u;
            SoTN_main.rcos(ctx, mem);
            c.A0 = (uint)c.S1;
            c.V1 = (uint)c.V0 << 1;
            c.V1 = (uint)((uint)c.V1 + (uint)c.V0);
            c.V1 = (uint)c.V1 << 5;
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 2u));
            c.V1 = (uint)(int)((int)c.V1 >> 12);
            c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
            m.WriteU16((uint)(c.S2 + 44u), (ushort)c.V0);
            c.RA = 2149022796u;
            SoTN_main.rsin(ctx, mem);
            c.A0 = (uint)c.S0;
            // 3*v shifted right by 7 gives the same 96-unit scale for the sine. The shift is
            // logical, but only the low 16 bits are stored, so v=-4096 still yields 0xFFA0, which
            // is -96. The result goes to offset 34 (first angle) and offset 46 (second angle).
            c.V1 = (uint)c.V0 << 1;
            c.V1 = (uint)((uint)c.V1 + (uint)c.V0);
            c.V1 = (uint)((uint)c.V1 >> 7);
            m.WriteU16((uint)(c.S2 + 34u), (ushort)c.V1);
            c.RA = 2149022820u;
            SoTN_main.rsin(ctx, mem);
            c.V1 = (uint)c.V0 << 1;
            c.V1 = (uint)((uint)c.V1 + (uint)c.V0);
            c.V1 = (uint)((uint)c.V1 >> 7);
            c.V0 = 448u;
            m.WriteU16((uint)(c.S2 + 38u), (ushort)c.V0);
            c.V0 = 1077u;
            m.WriteU16((uint)(c.S2 + 50u), (ushort)c.V0);
            // Offset 46 is written on both branches, so the last record is complete when the loop
            // exits after eight passes.
            c.V0 = ((int)c.S4 < (int)8)? 1u : 0u;
            if (c.V0 == 0) goto L_8001E744;
            m.WriteU16((uint)(c.S2 + 46u), (ushort)c.V1);
            goto L_8001E61C;
        L_8001E744:
            m.WriteU16((uint)(c.S2 + 46u), (ushort)c.V1);
            // Starting values for the later steps: 16 at offset 128 (the half-width used by the
            // drawing tail), 0 at 130, 64 at 132 and 0 at 134. The step then advances.
            c.V1 = (uint)m.ReadU16((uint)(c.S3 + 44u));
            c.V0 = 16u;
            m.WriteU16((uint)(c.S3 + 128u), (ushort)c.V0);
            c.V0 = 64u;
            m.WriteU16((uint)(c.S3 + 130u), (ushort)0u);
            m.WriteU16((uint)(c.S3 + 132u), (ushort)c.V0);
            m.WriteU16((uint)(c.S3 + 134u), (ushort)0u);
            c.V1 = (uint)((uint)c.V1 + 1u);
            m.WriteU16((uint)(c.S3 + 44u), (ushort)c.V1);
            goto L_8001E9E4;
        L_8001E48C:
            c.V1 = (uint)m.ReadU16((uint)(c.S3 + 134u));
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 130u));
            c.V1 = (uint)((uint)c.V1 + 4u);
            c.V0 = (uint)((uint)c.V0 + 16u);
            m.WriteU16((uint)(c.S3 + 130u), (ushort)c.V0);
            c.V0 = (uint)c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < (int)256)? 1u : 0u;
            m.WriteU16((uint)(c.S3 + 134u), (ushort)c.V1);
        L_8001E5CC:
            if (c.V0 != 0) goto L_8001E9E4;
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 44u));
        L_8001E5D4:
            c.V0 = (uint)((uint)c.V0 + 1u);
            m.WriteU16((uint)(c.S3 + 44u), (ushort)c.V0);
            goto L_8001E9E4;
        L_8001E50C:
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 124u));
            c.V0 = (uint)((uint)c.V0 + 1u);
            m.WriteU16((uint)(c.S3 + 124u), (ushort)c.V0);
            c.V0 = (uint)c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < (int)16)? 1u : 0u;
            goto L_8001E5CC;
        L_8001E534:
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 132u));
            c.V0 = (uint)((uint)c.V0 + 4u);
            m.WriteU16((uint)(c.S3 + 132u), (ushort)c.V0);
            c.V0 = (uint)c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < (int)256)? 1u : 0u;
            if (c.V0 == 0) goto L_8001E534_Clamp;
            c.V0 = 255u;
            goto L_8001E534_Grow;
        L_8001E534_Clamp:
            c.V0 = 255u;
            m.WriteU16((uint)(c.S3 + 132u), (ushort)c.V0);
        L_8001E534_Grow:
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 128u));
            c.V0 = (uint)((uint)c.V0 + 4u);
            m.WriteU16((uint)(c.S3 + 128u), (ushort)c.V0);
            c.V0 = (uint)c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < (int)256)? 1u : 0u;
            if (c.V0 != 0) goto L_8001E9E4;
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 44u));
            m.WriteU16((uint)(c.S3 + 124u), (ushort)0u);
            goto L_8001E5D4;
        L_8001E560:
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 124u));
            c.V0 = (uint)((uint)c.V0 + 1u);
            m.WriteU16((uint)(c.S3 + 124u), (ushort)c.V0);
            c.V0 = (uint)c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < (int)61)? 1u : 0u;
            goto L_8001E5CC;
        L_8001E58C:
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 134u));
            c.V0 = (uint)((uint)c.V0 - 1u);
            m.WriteU16((uint)(c.S3 + 134u), (ushort)c.V0);
            c.V0 = (uint)c.V0 << 16;
            if ((int)c.V0 >= 0) goto L_8001E5B0;
            m.WriteU16((uint)(c.S3 + 134u), (ushort)0u);
        L_8001E5B0:
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 132u));
            c.V0 = (uint)((uint)c.V0 - 4u);
            m.WriteU16((uint)(c.S3 + 132u), (ushort)c.V0);
            c.V0 = (uint)c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < (int)65)? 1u : 0u;
            if (c.V0 != 0) goto L_8001E704;
            c.V0 = 64u;
            goto L_8001E710;
        L_8001E704:
            c.V0 = 64u;
            m.WriteU16((uint)(c.S3 + 132u), (ushort)c.V0);
        L_8001E710:
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 128u));
            c.V0 = (uint)((uint)c.V0 - 8u);
            m.WriteU16((uint)(c.S3 + 128u), (ushort)c.V0);
            c.V0 = (uint)c.V0 << 16;
            if ((int)c.V0 > 0) goto L_8001E9E4;
        L_8001E5E8:
            c.A0 = (uint)c.S3;
            c.RA = 2149023224u;
            DestroyEntity_tt_002(ctx, mem);
            goto L_8001E9F8;
        L_8001E7B4:
            c.V0 = 2147745792u;
            c.V0 = (uint)m.ReadU32((uint)(c.V0 - 14204u));
            c.RA = 2149026496u;
            Dispatcher.Call(c, mem, c.V0);
            // A nonzero result advances the step at S0+44 before it is stored.
            if (c.V0 != 0) goto L_8001E888;
            goto L_8001E9C8;
        L_8001E7CC:
            c.V1 = 2147745792u;
            c.V1 = (uint)m.ReadU32((uint)(c.V1 - 14588u));
            c.V0 = 67239936u;
            m.WriteU32((uint)(c.S0 + 52u), c.V0);
            if (c.V1 != 0) goto L_8001E9C0;
            c.V0 = 2147745792u;
            c.V0 = (uint)m.ReadU32((uint)(c.V0 - 14208u));
            c.RA = 2149026452u;
            Dispatcher.Call(c, mem, c.V0);
            c.A0 = 16u;
            if (c.V0 == 0) goto L_8001E9C8;
            c.V0 = 2147745792u;
            c.V0 = (uint)m.ReadU32((uint)(c.V0 - 14372u));
            goto L_8001E880;
        L_8001E7E0:
            c.A0 = (uint)m.ReadU16((uint)(c.S0 + 48u));
            c.V0 = 2147745792u;
            c.V0 = (uint)m.ReadU32((uint)(c.V0 - 14372u));
            goto L_8001E880;
        L_8001E804:
            c.V0 = 2147745792u;
            c.V0 = (uint)m.ReadU32((uint)(c.V0 - 14344u));
            c.RA = 2149026552u;
            Dispatcher.Call(c, mem, c.V0);
            if (c.V0 != 0) goto L_8001E888;
            goto L_8001E9C8;
        L_8001E818:
            c.V0 = 2147745792u;
            c.V0 = (uint)m.ReadU32((uint)(c.V0 - 14344u));
            c.RA = 2149026588u;
            Dispatcher.Call(c, mem, c.V0);
            if (c.V0 != 0) goto L_8001E9C8;
            goto L_8001E888;
        L_8001E894:
            c.V0 = 2147745792u;
            c.V0 = (uint)m.ReadU32((uint)(c.V0 - 14584u));
            c.V0 = (uint)c.V0 & 96u;
            if (c.V0 == 0) goto L_8001E8C0;
            c.V0 = 99u;
            goto L_8001E9C4;
        L_8001E8C0:
            c.V0 = 99u;
            c.V0 = 2147745792u;
            c.V0 = (uint)m.ReadU32((uint)(c.V0 - 14208u));
            c.RA = 2149026648u;
            Dispatcher.Call(c, mem, c.V0);
            c.A0 = 17u;
            if (c.V0 == 0) goto L_8001E9C8;
            c.V0 = 2147745792u;
            c.V0 = (uint)m.ReadU32((uint)(c.V0 - 14372u));
        L_8001E880:
            c.RA = 2149026676u;
            Dispatcher.Call(c, mem, c.V0);
        L_8001E888:
            c.V0 = (uint)m.ReadU16((uint)(c.S0 + 44u));
            c.V0 = (uint)((uint)c.V0 + 1u);
            m.WriteU16((uint)(c.S0 + 44u), (ushort)c.V0);
            goto L_8001E9C8;
        L_8001E97C:
            c.V0 = 2147745792u;
            c.V0 = (uint)m.ReadU32((uint)(c.V0 - 14204u));
            c.RA = 2149026716u;
            Dispatcher.Call(c, mem, c.V0);
            if (c.V0 == 0) goto L_8001E9C8;
            c.V0 = 99u;
            goto L_8001E9C4;
        L_8001E990:
            c.V0 = 2147745792u;
            c.V0 = (uint)m.ReadU32((uint)(c.V0 - 14372u));
            c.A0 = 10u;
            c.RA = 2149026752u;
            Dispatcher.Call(c, mem, c.V0);
            c.V0 = 4u;
            m.WriteU16((uint)(c.S0 + 44u), (ushort)c.V0);
            goto L_8001E9C8;
        L_8001E9C0:
            c.V0 = 99u;
        L_8001E9C4:
            c.At = 2148990976u;
            m.WriteU32((uint)(c.At + 13916u), c.V0);
            c.A0 = (uint)c.S0;
            c.RA = 2149026784u;
            DestroyEntity_tt_002(ctx, mem);
            goto L_8001E9DC;
        L_8001E9C8:
            c.V0 = (uint)m.ReadU16((uint)(c.S0 + 44u));
            c.At = 2148990976u;
            m.WriteU32((uint)(c.At + 13916u), c.V0);
        L_8001E9DC:
            c.RA = (uint)m.ReadU32((uint)(c.SP + 20u));
            c.S0 = (uint)m.ReadU32((uint)(c.SP + 16u));
            c.SP = c.SP + 24u;
            return;
        L_8001E9E4:
            c.A0 = 2148007936u;
            c.A0 = (uint)((uint)c.A0 + (uint)28652u);
            c.V1 = (uint)m.ReadU32((uint)(c.S3 + 100u));
            c.A1 = (uint)(int)(short)m.ReadU16((uint)(c.S3 + 2u));
            c.V0 = (uint)c.V1 << 1;
            c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
            c.V0 = (uint)c.V0 << 2;
            c.V0 = (uint)((uint)c.V0 + (uint)c.V1);
            c.V0 = (uint)c.V0 << 2;
            c.V1 = (uint)(int)(short)m.ReadU16((uint)(c.S3 + 128u));
            // Left edge is X minus the half-width, floored at 0; for example X=40 and width=64
            // give -24, which is written as 0.
            c.V1 = (uint)((uint)c.A1 - (uint)c.V1);
            if ((int)c.V1 >= 0) goto L_8001E4F4;
            c.S2 = (uint)((uint)c.V0 + (uint)c.A0);
            c.V1 = 0u;
            goto L_8001EA7C;
        L_8001E4F4:
            c.S2 = (uint)((uint)c.V0 + (uint)c.A0);
        L_8001EA7C:
            c.V0 = (uint)c.V1;
            m.WriteU16((uint)(c.S2 + 32u), (ushort)c.V0);
            m.WriteU16((uint)(c.S2 + 8u), (ushort)c.V0);
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 2u));
            m.WriteU16((uint)(c.S2 + 22u), (ushort)0u);
            m.WriteU16((uint)(c.S2 + 10u), (ushort)0u);
            m.WriteU16((uint)(c.S2 + 44u), (ushort)c.V0);
            m.WriteU16((uint)(c.S2 + 20u), (ushort)c.V0);
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 130u));
            m.WriteU16((uint)(c.S2 + 46u), (ushort)c.V0);
            m.WriteU16((uint)(c.S2 + 34u), (ushort)c.V0);
            c.V0 = (uint)m.ReadU8((uint)(c.S3 + 132u));
            m.WriteU8((uint)(c.S2 + 30u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 6u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 29u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 5u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 28u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 4u), (byte)c.V0);
            c.V1 = (uint)(int)(short)m.ReadU16((uint)(c.S3 + 2u));
            c.V0 = (uint)(int)(short)m.ReadU16((uint)(c.S3 + 128u));
            c.S2 = (uint)m.ReadU32((uint)c.S2);
            // Right edge, written to the next chained record, is X plus the half-width, capped at
            // 256 when larger; for example X=200 and width=80 give 280, which is written as 256.
            c.V1 = (uint)((uint)c.V1 + (uint)c.V0);
            c.V0 = ((int)c.V1 < (int)257)? 1u : 0u;
            if (c.V0 != 0) goto L_8001E60C;
            c.S4 = 0u;
            c.V1 = 256u;
            goto L_8001E610;
        L_8001E60C:
            c.S4 = 0u;
        L_8001E610:
            c.V0 = c.V1;
            m.WriteU16((uint)(c.S2 + 32u), (ushort)c.V0);
            m.WriteU16((uint)(c.S2 + 8u), (ushort)c.V0);
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 2u));
            m.WriteU16((uint)(c.S2 + 22u), (ushort)0u);
            m.WriteU16((uint)(c.S2 + 10u), (ushort)0u);
            m.WriteU16((uint)(c.S2 + 44u), (ushort)c.V0);
            m.WriteU16((uint)(c.S2 + 20u), (ushort)c.V0);
            c.V0 = (uint)m.ReadU16((uint)(c.S3 + 130u));
            m.WriteU16((uint)(c.S2 + 46u), (ushort)c.V0);
            m.WriteU16((uint)(c.S2 + 34u), (ushort)c.V0);
            c.V0 = (uint)m.ReadU8((uint)(c.S3 + 132u));
            m.WriteU8((uint)(c.S2 + 30u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 6u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 29u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 5u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 28u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 4u), (byte)c.V0);
        L_8001E5FC:
            Interrupts.Poll(ctx, mem);
            c.S2 = (uint)m.ReadU32((uint)c.S2);
            c.V0 = (uint)m.ReadU8((uint)(c.S3 + 134u));
            c.S4 = (uint)((uint)c.S4 + 1u);
            m.WriteU8((uint)(c.S2 + 18u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 6u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 17u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 5u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 16u), (byte)c.V0);
            m.WriteU8((uint)(c.S2 + 4u), (byte)c.V0);
            c.V0 = ((int)c.S4 < (int)8)? 1u : 0u;
            m.WriteU8((uint)(c.S2 + 42u), (byte)0u);
            m.WriteU8((uint)(c.S2 + 30u), (byte)0u);
            m.WriteU8((uint)(c.S2 + 41u), (byte)0u);
            m.WriteU8((uint)(c.S2 + 29u), (byte)0u);
            m.WriteU8((uint)(c.S2 + 40u), (byte)0u);
            if (c.V0 == 0) goto L_8001EA34;
            m.WriteU8((uint)(c.S2 + 28u), (byte)0u);
            goto L_8001E5FC;
        L_8001EA34:
            m.WriteU8((uint)(c.S2 + 28u), (byte)0u);
        L_8001E9F8:
            c.RA = (uint)m.ReadU32((uint)(c.SP + 36u));
            c.S4 = (uint)m.ReadU32((uint)(c.SP + 32u));
            c.S3 = (uint)m.ReadU32((uint)(c.SP + 28u));
            c.S2 = (uint)m.ReadU32((uint)(c.SP + 24u));
            c.S1 = (uint)m.ReadU32((uint)(c.SP + 20u));
            c.S0 = (uint)m.ReadU32((uint)(c.SP + 16u));
            c.SP = c.SP + 40u;
            return;
        }

        /// <summary>
        /// Forwards to ProcessSfxState_tt_002 inside a 24-byte frame that saves and restores RA
        /// around the call; it does nothing else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateServantSfxPassthrough_tt_002(CpuContext ctx, IMemory mem)
        {
            var c = ctx;
            var m = (PSMemory)mem;
            c.SP = c.SP - 24u;
            m.WriteU32((uint)(c.SP + 16u), c.RA);
            c.RA = 2149023604u;
            ProcessSfxState_tt_002(ctx, mem);
            c.RA = (uint)m.ReadU32((uint)(c.SP + 16u));
            c.SP = c.SP + 24u;
        }
    }
}
