/*
 * Runs one update of a step-driven object whose fields sit in PSMemory at S1 (A0 on entry). The
 * halfword at +44 picks a step through a jump table. The steps claim a free slot in a 31-halfword
 * table and a chain of 52-byte linked records, draw byte strings into a scratch buffer with
 * BlitChar_rare and upload it with LoadTPage, then reshape and fade the records over fixed counts
 * of calls before handing the object to the routine at 0x801A9F58. The step, the counters at +124,
 * +128, +130, +134 and +144 and the record index at +100 all live in the object, so each call
 * resumes where the last one stopped. A second group of steps does the same on the object
 * addressed by S0, sizing itself from two bytes of a stream and leaving through L_MsgExit.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rare
    {
        /// <summary>
        /// NoInlining keeps this method a separate call, so the runtime does not fold its body into
        /// callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityRelicOrb_rare(CpuContext c, IMemory m)
        {
            // Every access below uses PSMemory's typed ReadU8/16/32 and WriteU8/16/32, so m must
            // be a PSMemory; any other IMemory makes this cast throw InvalidCastException.
            var psm = (PSMemory)m;
            // Reserves an 80-byte frame: saved registers at SP+48..72, the extra LoadTPage
            // arguments at SP+16..24, four halfwords for ClearImage at SP+32..38, and at SP+40 the
            // running position that BlitChar_rare updates through A1.
            c.SP = c.SP - 80u;
            psm.WriteU32(c.SP + 52u, c.S1);
            // From here S1 addresses the object, and every offset in the first group of steps (+44
            // step, +48 index, +100 record index and so on) is relative to it.
            c.S1 = c.A0;
            psm.WriteU32(c.SP + 72u, c.RA);
            psm.WriteU32(c.SP + 68u, c.S5);
            psm.WriteU32(c.SP + 64u, c.S4);
            psm.WriteU32(c.SP + 60u, c.S3);
            psm.WriteU32(c.SP + 56u, c.S2);
            psm.WriteU32(c.SP + 48u, c.S0);
            // S4 keeps the low 15 bits of the halfword at +48 and serves as a byte index into the
            // table at 0x80090000+31076, as a 16-byte record index (S4*16), and as the argument of
            // the call through 0x80040000-14264.
            c.V0 = psm.ReadU16(c.S1 + 48u);
            c.V1 = psm.ReadU16(c.S1 + 44u);
            // Step 0 passes through unchanged, steps 5 and above go straight to the range check,
            // and steps 1–4 are replaced by 5 only when the byte at +72 is nonzero.
            if (c.V1 == 0u) { c.S4 = c.V0 & 0x7FFFu; } else {
                c.S4 = c.V0 & 0x7FFFu;
                c.V0 = ((uint)c.V1 < 5u) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = ((uint)c.V1 < 10u) ? 1u : 0u;
                    goto L_CheckRange;
                }
                c.V0 = ((uint)c.V1 < 10u) ? 1u : 0u;
                c.V0 = psm.ReadU8(c.S1 + 72u);
                // Example: step 3 with byte +72 = 1 writes 5 to +44 and reads it back, so V1 = 5
                // and the table entry for 5 is used; with byte +72 = 0 the step stays 3.
                if (c.V0 == 0u) { c.V0 = 5u; } else {
                    c.V0 = 5u;
                    psm.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    c.V1 = psm.ReadU16(c.S1 + 44u);
                }
            }
            c.V0 = ((uint)c.V1 < 10u) ? 1u : 0u;
            // Steps of 10 or more never read the table and jump to the shared tail; since the tail
            // blinks only steps 0 and 1, such an object only has its records animated.
            L_CheckRange:
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
                goto L_0x801AD4E8;
            }
            // Table entries are 4 bytes, so step*4 is added to 0x801A0000+21360; step 6 reads the
            // word 24 bytes in.
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000u;
            c.At = c.At + c.V0;
            c.V0 = psm.ReadU32(c.At + 21360u);
            // The word read is a code address. The thirteen addresses below map to labels; any
            // other value is handed to Dispatcher.Call and the method returns straight away.
            switch (c.V0)
            {
                case 0x801ACCA8u: goto L_0x801ACCA8;
                case 0x801ACE78u: goto L_0x801ACE78;
                case 0x801ACED8u: goto L_0x801ACED8;
                case 0x801AD098u: goto L_0x801AD098;
                case 0x801AD160u: goto L_0x801AD160;
                case 0x801AD210u: goto L_0x801AD210;
                case 0x801AD388u: goto L_0x801AD388;
                case 0x801AD4E8u: goto L_0x801AD4E8;
                case 0x801AD864u: goto L_0x801AD864;
                case 0x801AD948u: goto L_0x801AD948;
                case 0x801ADB24u: goto L_0x801ADB24;
                case 0x801ADBFCu: goto L_0x801ADBFC;
                case 0x801ADD00u: goto L_0x801ADD00;
                default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
            }
            // If bit 0 of the byte at 0x80090000+31076+S4 is set, the object goes straight to
            // L_Destroy; otherwise InitializeEntity_rare runs with A0 = 0x80180000+1816 before the
            // slot search.
            L_0x801ACCA8:
            c.V0 = c.S4 & 0xFFFFu;
            c.At = 0x80090000u;
            c.At = c.At + c.V0;
            c.V0 = psm.ReadU8(c.At + 31076u);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 != 0u) goto L_Destroy;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1816u;
            c.S0 = 0u;
            c.RA = 0x801ACCD8u;
            InitializeEntity_rare(c, m);
            // S5 addresses a table of halfwords at 0x801C0000-27824 in which a zero entry counts
            // as free.
            c.S5 = 0x801C0000u;
            c.S5 = c.S5 - 27824u;
            // The index lives in S0; shifting it left 16 and then arithmetically right 15 gives
            // S0*2 as a signed byte offset, e.g. S0 = 3 gives 0x30000 >> 15 = 6.
            c.V0 = c.S0 << 16;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = psm.ReadU16(c.V0);
                // A zero halfword ends the search with S0 on that slot; otherwise S0 advances, and
                // after slot 30 the loop gives up with S0 = 31.
                if (c.V0 == 0u) {
                    c.V0 = c.S0 + 1u;
                    goto L_SlotSearchDone;
                }
                c.V0 = c.S0 + 1u;
                c.S0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.V0 < 31) ? 1u : 0u;
                if (c.V0 == 0u) break;
                c.V0 = c.S0 << 16;
            }
            c.V0 = c.S0 << 16;
            L_SlotSearchDone:
            c.V0 = c.S0 << 16;
            // S3 is the sign-extended slot; 31 means no entry among slots 0–30 was zero.
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.S3 < 31) ? 1u : 0u;
            // With a free slot, the function whose address is stored at 0x80040000-14408 is called
            // with A0 = 4 and A1 = 7. Its low 16 bits, sign-extended, become the record index S2,
            // and -1 counts as failure.
            if (c.V0 == 0u) { c.A0 = 4u; } else {
                c.A0 = 4u;
                c.V0 = 0x80040000u;
                c.V0 = psm.ReadU32(c.V0 - 14408u);
                c.A1 = 7u;
                c.RA = 0x801ACD3Cu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S2 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFFu;
                if (c.S2 != c.V0) {
                    c.V1 = 0x800000u;
                    goto L_SlotFound;
                }
                c.V1 = 0x800000u;
            }
            // Both failure paths (no free slot, or -1 from the call) clear the step at +44 and
            // return; the slot table has not been written on either path.
            psm.WriteU16(c.S1 + 44u, (ushort)0);
            goto L_Exit;
            L_SlotFound:
            c.V0 = psm.ReadU32(c.S1 + 52u);
            psm.WriteU32(c.S1 + 100u, c.S2);
            psm.WriteU16(c.S1 + 140u, (ushort)c.S0);
            c.V0 = c.V0 | c.V1;
            psm.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 16u;
            psm.WriteU16(c.V0, (ushort)c.V1);
            c.V1 = 0x80040000u;
            // S4 selects a 16-byte record from the array whose base is stored at 0x80040000-14256.
            // Its halfwords at +8 and +10 go in A0 and A1, with the slot in A2, to the function
            // whose address is stored at 0x80040000-14292.
            c.V1 = psm.ReadU32(c.V1 - 14256u);
            c.V0 = c.S4 << 4;
            c.V0 = c.V0 + c.V1;
            c.A0 = psm.ReadU16(c.V0 + 8u);
            c.A1 = psm.ReadU16(c.V0 + 10u);
            c.V0 = 0x80040000u;
            c.V0 = psm.ReadU32(c.V0 - 14292u);
            c.A2 = c.S3;
            c.RA = 0x801ACDA8u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Record addresses are 0x80080000+28652 + index*52, built as ((S2*3)*4 + S2)*4 =
            // 52*S2, so index 2 lands 104 bytes in. A record's first word links to the next one,
            // and a zero link ends the chain.
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            // The chain walk gives the head (A3 = 0) fields +12 to +49 derived from S0 plus 6 at
            // +50. Every later record gets only 8 at +50, and every record gets 126 at +38. A
            // value of 8 at +50 is what the sparkle search accepts and what the animation loop
            // skips.
            if (c.A2 == 0u) { c.A3 = 0u; } else {
                c.A3 = 0u;
                c.T3 = 8u;
                c.T2 = 26u;
                // Example for S0 = 10: T1 = 474; (10 & 7) << 4 = 32 gives T0 = 33 and A1 = 47; (10
                // & 0x18) << 1 = 16 gives A0 = 145 and V1 = 159.
                c.T1 = c.S0 + 464u;
                c.V1 = c.S0;
                c.V0 = c.V1 & 0x7u;
                c.V0 = c.V0 << 4;
                c.T0 = c.V0 | 1u;
                c.A1 = c.V0 | 15u;
                c.V1 = c.V1 & 0x18u;
                c.V1 = c.V1 << 1;
                c.A0 = c.V1 | 129u;
                c.V1 = c.V1 | 143u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.A3 == 0u) { c.V0 = 6u; } else {
                        c.V0 = 6u;
                        psm.WriteU16(c.A2 + 50u, (ushort)c.T3);
                        goto L_PrimNext;
                    }
                    psm.WriteU16(c.A2 + 26u, (ushort)c.T2);
                    psm.WriteU16(c.A2 + 14u, (ushort)c.T1);
                    psm.WriteU8(c.A2 + 36u, (byte)c.T0);
                    psm.WriteU8(c.A2 + 12u, (byte)c.T0);
                    psm.WriteU8(c.A2 + 48u, (byte)c.A1);
                    psm.WriteU8(c.A2 + 24u, (byte)c.A1);
                    psm.WriteU8(c.A2 + 25u, (byte)c.A0);
                    psm.WriteU8(c.A2 + 13u, (byte)c.A0);
                    psm.WriteU8(c.A2 + 49u, (byte)c.V1);
                    psm.WriteU8(c.A2 + 37u, (byte)c.V1);
                    psm.WriteU16(c.A2 + 50u, (ushort)c.V0);
                    L_PrimNext:
                    c.V0 = 126u;
                    psm.WriteU16(c.A2 + 38u, (ushort)c.V0);
                    c.A2 = psm.ReadU32(c.A2);
                    if (c.A2 == 0u) break;
                    c.A3 = c.A3 + 1u;
                }
                c.A3 = c.A3 + 1u;
            }
            // Seeds the swing used by L_0x801ACE78: +4 = 0x8000, +12 = 0x4000, a 64-call counter
            // at +144 and a step of -512 at +148. This block leaves the step at +44 unchanged.
            c.V0 = 0xFFFF8000u;
            psm.WriteU16(c.S1 + 4u, (ushort)c.V0);
            c.V0 = 0x4000u;
            psm.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = 64u;
            psm.WriteU16(c.S1 + 144u, (ushort)c.V0);
            c.V0 = 0xFFFFFE00u;
            psm.WriteU32(c.S1 + 148u, c.V0);
            goto L_0x801AD4E8;
            // Each call adds the signed value at +148 to the word at +12. When the counter at +144
            // reaches zero it is reset to 64 and +148 is negated, so starting from 0x4000 with
            // -512, 64 calls reach -0x4000 and then the direction flips.
            L_0x801ACE78:
            c.V0 = psm.ReadU32(c.S1 + 12u);
            c.V1 = psm.ReadU16(c.S1 + 144u);
            c.A0 = psm.ReadU32(c.S1 + 148u);
            c.V1 = c.V1 - 1u;
            c.V0 = c.V0 + c.A0;
            psm.WriteU16(c.S1 + 144u, (ushort)c.V1);
            c.V1 = c.V1 & 0xFFFFu;
            if (c.V1 != 0u) { psm.WriteU32(c.S1 + 12u, c.V0); } else {
                psm.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = psm.ReadU32(c.S1 + 148u);
                c.V1 = 64u;
                psm.WriteU16(c.S1 + 144u, (ushort)c.V1);
                c.V0 = 0u - c.V0;
                psm.WriteU32(c.S1 + 148u, c.V0);
            }
            // After MoveEntity_rare, 16 is written again into the slot entry selected by the
            // sign-extended slot at +140, keeping that slot marked taken.
            c.RA = 0x801ACEB8u;
            MoveEntity_rare(c, m);
            c.V0 = (uint)(short)psm.ReadU16(c.S1 + 140u);
            c.V1 = 16u;
            c.V0 = c.V0 << 1;
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            psm.WriteU16(c.At - 27824u, (ushort)c.V1);
            goto L_0x801AD4E8;
            L_0x801ACED8:
            c.S0 = c.S4 & 0xFFFFu;
            c.A0 = c.S0;
            c.V0 = 0x80040000u;
            c.V0 = psm.ReadU32(c.V0 - 14264u);
            c.A1 = 8192u;
            c.RA = 0x801ACEF4u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = ((uint)c.S0 < 22u) ? 1u : 0u;
            if (c.V0 != 0u) { c.A0 = c.SP + 32u; } else {
                c.A0 = c.SP + 32u;
                c.V0 = ((uint)c.S0 < 20u) ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.A1 = 0u;
                    goto L_ClearDone;
                }
                c.A1 = 0u;
                c.At = 0x80090000u;
                c.At = c.At + c.S0;
                c.V0 = psm.ReadU8(c.At + 31076u);
                c.V0 = c.V0 ^ 0x2u;
                c.At = 0x80090000u;
                c.At = c.At + c.S0;
                psm.WriteU8(c.At + 31076u, (byte)c.V0);
            }
            c.A1 = 0u;
            L_ClearDone:
            c.A2 = 0u;
            c.A3 = 0u;
            // Sets bit 0x10000 in +52. It then fills the halfwords at SP+32, +34, +36 and +38 with
            // 0, 256, 64 and 16 and passes their address to ClearImage with A1–A3 zero.
            c.V0 = psm.ReadU32(c.S1 + 52u);
            c.V1 = 0x10000u;
            c.V0 = c.V0 | c.V1;
            psm.WriteU32(c.S1 + 52u, c.V0);
            c.V0 = 256u;
            psm.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 64u;
            psm.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = 16u;
            psm.WriteU16(c.SP + 32u, (ushort)0);
            psm.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 0x801ACF68u;
            SoTN_main.ClearImage(c, m);
            c.A3 = 0u;
            c.T0 = 16u;
            c.A0 = 128u;
            // Sets up the first three records of the chain at index +100. The head gets 6 at +7,
            // fixed halfwords and bytes, 510 at +38 and 8 at +50. Records 1 and 2 get 3 at +7,
            // every halfword of the pairs +8/+10 through +44/+46 set to 128 and 167, the byte
            // triples at +4, +16, +28 and +40 zeroed, 509 at +38 and 17 at +50.
            c.V1 = psm.ReadU32(c.S1 + 100u);
            c.A1 = 167u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.A3 != 0u) { c.V0 = 3u; } else {
                    c.V0 = 3u;
                    c.V0 = 6u;
                    psm.WriteU8(c.A2 + 7u, (byte)c.V0);
                    c.V0 = 160u;
                    psm.WriteU16(c.A2 + 10u, (ushort)c.V0);
                    c.V0 = 240u;
                    psm.WriteU8(c.A2 + 24u, (byte)c.V0);
                    c.V0 = 417u;
                    psm.WriteU16(c.A2 + 14u, (ushort)c.V0);
                    c.V0 = 510u;
                    psm.WriteU16(c.A2 + 38u, (ushort)c.V0);
                    c.V0 = 8u;
                    psm.WriteU16(c.A2 + 26u, (ushort)c.T0);
                    psm.WriteU16(c.A2 + 8u, (ushort)c.T0);
                    psm.WriteU8(c.A2 + 12u, (byte)0);
                    psm.WriteU8(c.A2 + 13u, (byte)0);
                    psm.WriteU8(c.A2 + 25u, (byte)c.T0);
                    goto L_PrimStore;
                }
                psm.WriteU8(c.A2 + 7u, (byte)c.V0);
                c.V0 = 1u;
                psm.WriteU16(c.A2 + 44u, (ushort)c.A0);
                psm.WriteU16(c.A2 + 32u, (ushort)c.A0);
                psm.WriteU16(c.A2 + 20u, (ushort)c.A0);
                psm.WriteU16(c.A2 + 8u, (ushort)c.A0);
                psm.WriteU16(c.A2 + 46u, (ushort)c.A1);
                psm.WriteU16(c.A2 + 34u, (ushort)c.A1);
                psm.WriteU16(c.A2 + 22u, (ushort)c.A1);
                psm.WriteU16(c.A2 + 10u, (ushort)c.A1);
                psm.WriteU8(c.A2 + 40u, (byte)0);
                psm.WriteU8(c.A2 + 28u, (byte)0);
                psm.WriteU8(c.A2 + 16u, (byte)0);
                psm.WriteU8(c.A2 + 4u, (byte)0);
                psm.WriteU8(c.A2 + 41u, (byte)0);
                psm.WriteU8(c.A2 + 29u, (byte)0);
                psm.WriteU8(c.A2 + 17u, (byte)0);
                psm.WriteU8(c.A2 + 5u, (byte)0);
                psm.WriteU8(c.A2 + 42u, (byte)0);
                psm.WriteU8(c.A2 + 30u, (byte)0);
                psm.WriteU8(c.A2 + 18u, (byte)0);
                // Record 1 (A3 = 1) gets 128 in bytes +6, +18, +30 and +42, while record 2 gets
                // 128 in bytes +5, +17, +29 and +41 instead.
                if (c.A3 != c.V0) {
                    psm.WriteU8(c.A2 + 6u, (byte)0);
                } else {
                    psm.WriteU8(c.A2 + 6u, (byte)0);
                    psm.WriteU8(c.A2 + 42u, (byte)c.A0);
                    psm.WriteU8(c.A2 + 30u, (byte)c.A0);
                    psm.WriteU8(c.A2 + 18u, (byte)c.A0);
                    psm.WriteU8(c.A2 + 6u, (byte)c.A0);
                    goto L_PrimColor;
                }
                psm.WriteU8(c.A2 + 41u, (byte)c.A0);
                psm.WriteU8(c.A2 + 29u, (byte)c.A0);
                psm.WriteU8(c.A2 + 17u, (byte)c.A0);
                psm.WriteU8(c.A2 + 5u, (byte)c.A0);
                L_PrimColor:
                c.V0 = 509u;
                psm.WriteU16(c.A2 + 38u, (ushort)c.V0);
                c.V0 = 17u;
                L_PrimStore:
                psm.WriteU16(c.A2 + 50u, (ushort)c.V0);
                c.A2 = psm.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
            } while (c.V0 != 0u);
            // This block always advances the step at +44 by one.
            c.V0 = psm.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_StoreStep;
            L_0x801AD098:
            c.S0 = 0u;
            c.S3 = 0x80080000u;
            c.S3 = c.S3 - 4124u;
            c.V0 = c.S3;
            c.A0 = 0x80180000u;
            // A0 starts at the byte string whose address is stored at 0x80180000+5076, and SP+40
            // is the zeroed position that BlitChar_rare advances.
            c.A0 = psm.ReadU32(c.A0 + 5076u);
            c.A3 = 3071u;
            psm.WriteU16(c.SP + 40u, (ushort)0);
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                psm.WriteU8(c.V0, (byte)0);
                c.A3 = c.A3 - 1u;
                if ((int)c.A3 < 0) break;
                c.V0 = c.V0 + 1u;
            }
            c.V0 = c.V0 + 1u;
            psm.WriteU16(c.SP + 40u, (ushort)0);
            c.S2 = c.S4 << 4;
            // Each nonzero byte goes to BlitChar_rare with A1 = SP+40, A2 = the cleared buffer and
            // A3 = 192, and the V0 left by the call becomes the next pointer. The first zero byte
            // switches A0 to the string whose address is the first word of the 16-byte record S4
            // (S2 = S4*16), and the second zero byte ends the loop.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = psm.ReadU8(c.A0);
                if (c.V0 != 0u) { c.A1 = c.SP + 40u; } else {
                    c.A1 = c.SP + 40u;
                    if (c.S0 != 0u) {
                        c.S0 = 1u;
                        break;
                    }
                    c.S0 = 1u;
                    c.V0 = 0x80040000u;
                    c.V0 = psm.ReadU32(c.V0 - 14256u);
                    c.V0 = c.S2 + c.V0;
                    c.A0 = psm.ReadU32(c.V0);
                    continue;
                }
                c.A2 = c.S3;
                c.A3 = 192u;
                c.RA = 0x801AD110u;
                BlitChar_rare(c, m);
                c.A0 = c.V0;
            }
            // Uploads the buffer with SoTN_main.LoadTPage: A0 = buffer, A1–A3 = 0, and 256, 384
            // and 16 at SP+16, +20 and +24.
            c.A0 = c.S3;
            c.A1 = 0u;
            c.A2 = 0u;
            c.A3 = 0u;
            c.V0 = 256u;
            psm.WriteU32(c.SP + 16u, c.V0);
            c.V0 = 384u;
            psm.WriteU32(c.SP + 20u, c.V0);
            c.V0 = 16u;
            psm.WriteU32(c.SP + 24u, c.V0);
            c.RA = 0x801AD144u;
            SoTN_main.LoadTPage(c, m);
            // Clears the counter at +124, keeps the final position from SP+40 at +126 for
            // L_0x801AD388, and advances the step.
            c.V0 = psm.ReadU16(c.S1 + 44u);
            psm.WriteU16(c.S1 + 124u, (ushort)0);
            c.V1 = psm.ReadU16(c.SP + 40u);
            c.V0 = c.V0 + 1u;
            psm.WriteU16(c.S1 + 126u, (ushort)c.V1);
            psm.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L_0x801AD4E8;
            L_0x801AD160:
            c.V1 = psm.ReadU32(c.S1 + 100u);
            c.A3 = 0u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A2 = psm.ReadU32(c.At + 28652u);
            // Record 1: +32 decreases by 3 and +44 increases by 3, +22 decreases by 4 and +46
            // increases by 2. Record 2: +8 decreases by 3 and +20 increases by 3, +22 decreases by
            // 2 and +46 increases by 4. Both copy +22 into +10 and +46 into +34. Over the 8 calls
            // counted at +124, the 128 values become 104 and 152.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.A3 == 0u) {
                    c.A0 = psm.ReadU16(c.A2 + 22u);
                    c.A1 = psm.ReadU16(c.A2 + 46u);
                    c.V0 = psm.ReadU16(c.A2 + 32u);
                    c.V1 = psm.ReadU16(c.A2 + 44u);
                    c.A0 = c.A0 - 4u;
                    c.A1 = c.A1 + 2u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    psm.WriteU16(c.A2 + 32u, (ushort)c.V0);
                    psm.WriteU16(c.A2 + 44u, (ushort)c.V1);
                } else {
                    c.A0 = psm.ReadU16(c.A2 + 22u);
                    c.A1 = psm.ReadU16(c.A2 + 46u);
                    c.V0 = psm.ReadU16(c.A2 + 8u);
                    c.V1 = psm.ReadU16(c.A2 + 20u);
                    c.A0 = c.A0 - 2u;
                    c.A1 = c.A1 + 4u;
                    c.V0 = c.V0 - 3u;
                    c.V1 = c.V1 + 3u;
                    psm.WriteU16(c.A2 + 8u, (ushort)c.V0);
                    psm.WriteU16(c.A2 + 20u, (ushort)c.V1);
                }
                psm.WriteU16(c.A2 + 22u, (ushort)c.A0);
                psm.WriteU16(c.A2 + 10u, (ushort)c.A0);
                psm.WriteU16(c.A2 + 46u, (ushort)c.A1);
                psm.WriteU16(c.A2 + 34u, (ushort)c.A1);
                c.A2 = psm.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = ((int)c.A3 < 2) ? 1u : 0u;
            } while (c.V0 != 0u);
            // L_OpenStep increments +124, and on reaching 8 it clears the counter and advances the
            // step.
            goto L_OpenStep;
            L_0x801AD210:
            c.A3 = 0u;
            c.A2 = 0x92490000u;
            c.A1 = psm.ReadU16(c.S1 + 124u);
            c.A2 = c.A2 | 9363u;
            c.V0 = c.A1 + 1u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.A0 = c.A1 << 4;
            c.A0 = c.A0 - c.A1;
            c.A0 = c.A0 << 3;
            {
                // A signed multiply-high by 0x92492493, then adding A0, shifting right 2 and
                // subtracting A0's sign bit, turns A0 into 120t/7 rounded toward zero. For t = 7:
                // A0 = 840, HI = -360, and (-360 + 840) >> 2 = 120.
                var ll = (long)(int)c.A0 * (long)(int)c.A2;
                c.LO = (uint)ll;
                c.HI = (uint)((ulong)ll >> 32);
            }
            c.V0 = 128u;
            c.T1 = c.V0 - c.V1;
            c.T0 = c.V1 + 128u;
            c.V1 = psm.ReadU32(c.S1 + 100u);
            // A1 becomes 2t, the byte offset into the halfword tables at 0x80180000+5080, +5096,
            // +5112 and +5128, each read with 167 added.
            c.A1 = c.A1 << 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A2 = psm.ReadU32(c.At + 28652u);
            c.V0 = c.HI;
            c.V0 = c.V0 + c.A0;
            c.V0 = (uint)((int)c.V0 >> 2);
            c.A0 = (uint)((int)c.A0 >> 31);
            c.A0 = c.V0 - c.A0;
            // Touches three records starting at record 1. The first gets A0+104, T1, T0 and 152-A0
            // at +32, +20, +8 and +44, and its byte +42 drops by 16 (copied to +30). The others
            // take the mirrored order and their byte +17 drops by 16 (copied to +5). For t = 7 the
            // four values are 224, 32, 224 and 32.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.A3 != 0u) {
                    c.V0 = c.A0 + 104u;
                } else {
                    c.V0 = c.A0 + 104u;
                    psm.WriteU16(c.A2 + 32u, (ushort)c.V0);
                    c.V0 = 152u;
                    c.V0 = c.V0 - c.A0;
                    psm.WriteU16(c.A2 + 20u, (ushort)c.T1);
                    psm.WriteU16(c.A2 + 8u, (ushort)c.T0);
                    psm.WriteU16(c.A2 + 44u, (ushort)c.V0);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V0 = psm.ReadU16(c.At + 5096u);
                    c.V0 = c.V0 + 167u;
                    psm.WriteU16(c.A2 + 22u, (ushort)c.V0);
                    psm.WriteU16(c.A2 + 10u, (ushort)c.V0);
                    c.V0 = psm.ReadU8(c.A2 + 42u);
                    c.At = 0x80180000u;
                    c.At = c.At + c.A1;
                    c.V1 = psm.ReadU16(c.At + 5080u);
                    c.V0 = c.V0 - 16u;
                    c.V1 = c.V1 + 167u;
                    psm.WriteU8(c.A2 + 42u, (byte)c.V0);
                    psm.WriteU8(c.A2 + 30u, (byte)c.V0);
                    goto L_OpenNext;
                }
                psm.WriteU16(c.A2 + 8u, (ushort)c.V0);
                c.V0 = 152u;
                c.V0 = c.V0 - c.A0;
                psm.WriteU16(c.A2 + 20u, (ushort)c.V0);
                psm.WriteU16(c.A2 + 44u, (ushort)c.T1);
                psm.WriteU16(c.A2 + 32u, (ushort)c.T0);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V0 = psm.ReadU16(c.At + 5112u);
                c.V0 = c.V0 + 167u;
                psm.WriteU16(c.A2 + 22u, (ushort)c.V0);
                psm.WriteU16(c.A2 + 10u, (ushort)c.V0);
                c.V0 = psm.ReadU8(c.A2 + 17u);
                c.At = 0x80180000u;
                c.At = c.At + c.A1;
                c.V1 = psm.ReadU16(c.At + 5128u);
                c.V0 = c.V0 - 16u;
                c.V1 = c.V1 + 167u;
                psm.WriteU8(c.A2 + 17u, (byte)c.V0);
                psm.WriteU8(c.A2 + 5u, (byte)c.V0);
                L_OpenNext:
                psm.WriteU16(c.A2 + 46u, (ushort)c.V1);
                psm.WriteU16(c.A2 + 34u, (ushort)c.V1);
                c.A2 = psm.ReadU32(c.A2);
                c.A3 = c.A3 + 1u;
                c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
            } while (c.V0 != 0u);
            L_OpenStep:
            c.V0 = psm.ReadU16(c.S1 + 124u);
            c.V1 = 8u;
            c.V0 = c.V0 + 1u;
            psm.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFFu;
            if (c.V0 != c.V1) goto L_0x801AD4E8;
            c.V0 = psm.ReadU16(c.S1 + 44u);
            psm.WriteU16(c.S1 + 124u, (ushort)0);
            c.V0 = c.V0 + 1u;
            L_StoreStep:
            psm.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto L_0x801AD4E8;
            L_0x801AD388:
            c.V1 = psm.ReadU32(c.S1 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.A2 = c.V0 + c.V1;
            c.V1 = psm.ReadU16(c.S1 + 126u);
            c.V0 = 128u;
            psm.WriteU16(c.A2 + 50u, (ushort)0);
            c.V0 = c.V0 - c.V1;
            psm.WriteU16(c.A2 + 8u, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 + 1u;
            psm.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.S1 + 124u);
            c.V0 = ((uint)c.V0 < 97u) ? 1u : 0u;
            if (c.V0 != 0u) goto L_0x801AD4E8;
            L_Destroy:
            c.A0 = c.S1;
            c.RA = 0x801AD3F0u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A9F58u);
            goto L_Exit;
            L_Sparkle:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = 26u;
            psm.WriteU16(c.A2 + 26u, (ushort)c.V0);
            c.V0 = 433u;
            psm.WriteU16(c.A2 + 14u, (ushort)c.V0);
            c.V0 = 16u;
            psm.WriteU8(c.A2 + 48u, (byte)c.V0);
            psm.WriteU8(c.A2 + 24u, (byte)c.V0);
            c.V0 = 80u;
            psm.WriteU8(c.A2 + 25u, (byte)c.V0);
            psm.WriteU8(c.A2 + 13u, (byte)c.V0);
            c.V0 = 96u;
            psm.WriteU8(c.A2 + 36u, (byte)0);
            psm.WriteU8(c.A2 + 12u, (byte)0);
            psm.WriteU8(c.A2 + 49u, (byte)c.V0);
            psm.WriteU8(c.A2 + 37u, (byte)c.V0);
            // (+130 & 7)*2 picks the table entry. For example, +130 = 11 selects entry 3 at offset
            // 6; with +2 = 100 and entry value e, +8 and +32 get 94+e while +20 and +44 get 106+e.
            c.V1 = psm.ReadU16(c.S1 + 130u);
            c.S0 = psm.ReadU16(c.S1 + 2u);
            c.V1 = c.V1 & 0x7u;
            c.V1 = c.V1 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V0 = psm.ReadU16(c.At + 5144u);
            c.V0 = c.S0 + c.V0;
            c.A0 = c.V0 - 6u;
            c.V0 = c.V0 + 6u;
            psm.WriteU16(c.A2 + 32u, (ushort)c.A0);
            psm.WriteU16(c.A2 + 8u, (ushort)c.A0);
            psm.WriteU16(c.A2 + 44u, (ushort)c.V0);
            psm.WriteU16(c.A2 + 20u, (ushort)c.V0);
            c.S0 = psm.ReadU16(c.S1 + 6u);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.V1 = psm.ReadU16(c.At + 5160u);
            c.V0 = 128u;
            psm.WriteU8(c.A2 + 40u, (byte)c.V0);
            psm.WriteU8(c.A2 + 28u, (byte)c.V0);
            psm.WriteU8(c.A2 + 16u, (byte)c.V0);
            psm.WriteU8(c.A2 + 4u, (byte)c.V0);
            psm.WriteU8(c.A2 + 41u, (byte)c.V0);
            psm.WriteU8(c.A2 + 29u, (byte)c.V0);
            psm.WriteU8(c.A2 + 17u, (byte)c.V0);
            psm.WriteU8(c.A2 + 5u, (byte)c.V0);
            psm.WriteU8(c.A2 + 42u, (byte)c.V0);
            psm.WriteU8(c.A2 + 30u, (byte)c.V0);
            c.V1 = c.S0 + c.V1;
            c.A0 = c.V1 - 6u;
            c.V1 = c.V1 + 6u;
            psm.WriteU16(c.A2 + 22u, (ushort)c.A0);
            psm.WriteU16(c.A2 + 10u, (ushort)c.A0);
            psm.WriteU16(c.A2 + 46u, (ushort)c.V1);
            psm.WriteU16(c.A2 + 34u, (ushort)c.V1);
            psm.WriteU8(c.A2 + 18u, (byte)c.V0);
            psm.WriteU8(c.A2 + 6u, (byte)c.V0);
            c.V0 = 127u;
            psm.WriteU16(c.A2 + 38u, (ushort)c.V0);
            c.V0 = 55u;
            psm.WriteU8(c.A2 + 19u, (byte)0);
            psm.WriteU16(c.A2 + 50u, (ushort)c.V0);
            goto L_SparkleDone;
            L_0x801AD4E8:
            c.V0 = psm.ReadU16(c.S1 + 44u);
            c.V0 = ((uint)c.V0 < 2u) ? 1u : 0u;
            if (c.V0 == 0u) goto L_Animate;
            // BlinkItem_rare receives the object in A0 and the halfword stored at 0x80040000-13928
            // in A1.
            c.A1 = 0x80040000u;
            c.A1 = psm.ReadU16(c.A1 - 13928u);
            c.A0 = c.S1;
            c.RA = 0x801AD50Cu;
            BlinkItem_rare(c, m);
            // Three link reads from the head (A3 = 2, 1, 0) leave A2 on record 3, where both the
            // sparkle search and the animation loop begin.
            c.V0 = psm.ReadU32(c.S1 + 100u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 28652u;
            c.A2 = c.V1 + c.V0;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A2 = psm.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            // While the cooldown at +128 is nonzero it is only decremented. At zero, up to four
            // records from record 3 are checked for 8 at +50, and the first match becomes a
            // sparkle. Either way +128 is reset to 4 and +130 incremented, so the 4→0 countdown
            // makes every fifth call a spawn attempt.
            c.V0 = psm.ReadU16(c.S1 + 128u);
            if (c.V0 != 0u) {
                c.A3 = 0u;
                goto L_BlinkCount;
            }
            c.A3 = 0u;
            c.V1 = 8u;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = psm.ReadU16(c.A2 + 50u);
                if (c.V0 == c.V1) {
                    c.A3 = c.A3 + 1u;
                    goto L_Sparkle;
                }
                c.A3 = c.A3 + 1u;
                c.A2 = psm.ReadU32(c.A2);
                c.V0 = ((int)c.A3 < 4) ? 1u : 0u;
            } while (c.V0 != 0u);
            L_SparkleDone:
            c.V0 = psm.ReadU16(c.S1 + 130u);
            c.V1 = 4u;
            psm.WriteU16(c.S1 + 128u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
            psm.WriteU16(c.S1 + 130u, (ushort)c.V0);
            goto L_Animate;
            L_BlinkCount:
            c.V0 = psm.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 - 1u;
            psm.WriteU16(c.S1 + 128u, (ushort)c.V0);
            L_Animate:
            c.V0 = psm.ReadU32(c.S1 + 100u);
            c.A3 = 2u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 28652u;
            c.A2 = c.V1 + c.V0;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A2 = psm.ReadU32(c.A2);
                c.A3 = c.A3 - 1u;
            } while ((int)c.A3 >= 0);
            // A null record 3 skips the loop entirely.
            if (c.A2 == 0u) { c.A3 = 8u; } else {
                c.A3 = 8u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = psm.ReadU16(c.A2 + 50u);
                    // Bits 0–1 of the counter at +19 pick the motion. When they are nonzero, +22
                    // and +46 drop by one and their previous values go to +10 and +34. When they
                    // are zero, +46 drops by 2 (copied to +34), +32 rises by 1, +44 drops by 1,
                    // and the previous +32 and +44 go to +8 and +20.
                    if (c.V0 != c.A3) {
                        c.V0 = psm.ReadU8(c.A2 + 19u);
                        c.V0 = c.V0 & 0x3u;
                        if (c.V0 != 0u) {
                            c.V1 = psm.ReadU16(c.A2 + 22u);
                            c.A0 = psm.ReadU16(c.A2 + 46u);
                            c.V0 = c.V1 - 1u;
                            psm.WriteU16(c.A2 + 22u, (ushort)c.V0);
                            c.V0 = c.A0 - 1u;
                            psm.WriteU16(c.A2 + 10u, (ushort)c.V1);
                            psm.WriteU16(c.A2 + 46u, (ushort)c.V0);
                            psm.WriteU16(c.A2 + 34u, (ushort)c.A0);
                        } else {
                            c.V0 = psm.ReadU16(c.A2 + 46u);
                            c.V1 = psm.ReadU16(c.A2 + 32u);
                            c.A0 = psm.ReadU16(c.A2 + 44u);
                            c.V0 = c.V0 - 2u;
                            psm.WriteU16(c.A2 + 46u, (ushort)c.V0);
                            psm.WriteU16(c.A2 + 34u, (ushort)c.V0);
                            c.V0 = c.V1 + 1u;
                            psm.WriteU16(c.A2 + 32u, (ushort)c.V0);
                            c.V0 = c.A0 - 1u;
                            psm.WriteU16(c.A2 + 8u, (ushort)c.V1);
                            psm.WriteU16(c.A2 + 44u, (ushort)c.V0);
                            psm.WriteU16(c.A2 + 20u, (ushort)c.A0);
                        }
                        // Each call lowers the bytes at +40, +41 and +42 by 6, copies them into
                        // the triples at +28, +16 and +4, and increments +19. Once +19 reaches 17
                        // the record gets 8 at +50 and is skipped from then on; starting from 128,
                        // seventeen calls leave 128 - 102 = 26.
                        c.V1 = psm.ReadU8(c.A2 + 40u);
                        c.A0 = psm.ReadU8(c.A2 + 41u);
                        c.V0 = psm.ReadU8(c.A2 + 19u);
                        c.V1 = c.V1 - 6u;
                        c.V0 = c.V0 + 1u;
                        psm.WriteU8(c.A2 + 19u, (byte)c.V0);
                        c.V0 = psm.ReadU8(c.A2 + 42u);
                        c.A1 = psm.ReadU8(c.A2 + 19u);
                        c.A0 = c.A0 - 6u;
                        psm.WriteU8(c.A2 + 40u, (byte)c.V1);
                        psm.WriteU8(c.A2 + 28u, (byte)c.V1);
                        psm.WriteU8(c.A2 + 16u, (byte)c.V1);
                        psm.WriteU8(c.A2 + 4u, (byte)c.V1);
                        psm.WriteU8(c.A2 + 41u, (byte)c.A0);
                        psm.WriteU8(c.A2 + 29u, (byte)c.A0);
                        psm.WriteU8(c.A2 + 17u, (byte)c.A0);
                        psm.WriteU8(c.A2 + 5u, (byte)c.A0);
                        c.V0 = c.V0 - 6u;
                        c.A1 = ((uint)c.A1 < 17u) ? 1u : 0u;
                        psm.WriteU8(c.A2 + 42u, (byte)c.V0);
                        psm.WriteU8(c.A2 + 30u, (byte)c.V0);
                        psm.WriteU8(c.A2 + 18u, (byte)c.V0);
                        if (c.A1 != 0u) psm.WriteU8(c.A2 + 6u, (byte)c.V0);
                        if (c.A1 == 0u) {
                            psm.WriteU8(c.A2 + 6u, (byte)c.V0);
                            psm.WriteU16(c.A2 + 50u, (ushort)c.A3);
                        }
                    }
                    c.A2 = psm.ReadU32(c.A2);
                } while (c.A2 != 0u);
            }
            L_Exit:
            c.RA = psm.ReadU32(c.SP + 72u);
            c.S5 = psm.ReadU32(c.SP + 68u);
            c.S4 = psm.ReadU32(c.SP + 64u);
            c.S3 = psm.ReadU32(c.SP + 60u);
            c.S2 = psm.ReadU32(c.SP + 56u);
            c.S1 = psm.ReadU32(c.SP + 52u);
            c.S0 = psm.ReadU32(c.SP + 48u);
            c.SP = c.SP + 80u;
            return;
            L_0x801AD864:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1816u;
            c.RA = 0x801AD874u;
            InitializeEntity_rare(c, m);
            c.V1 = 0x10000u;
            c.V0 = psm.ReadU32(c.S0 + 52u);
            c.A0 = psm.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 0x8000000u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0u) {
                psm.WriteU32(c.S0 + 52u, c.V0);
            } else {
                psm.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 96u;
                psm.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            c.A0 = 4u;
            c.V0 = 0x80040000u;
            // Same allocation function as the first group but with A1 = 3. A result of -1 clears
            // +44 and exits; otherwise the index goes to +100, bit 0x800000 is set in +52, and
            // every record in the chain gets 8 at +50.
            c.V0 = psm.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 0x801AD8B4u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.A0 != c.V0) { c.V0 = c.A0 << 1; } else {
                c.V0 = c.A0 << 1;
                psm.WriteU16(c.S0 + 44u, (ushort)0);
                goto L_MsgExit;
            }
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = psm.ReadU32(c.S0 + 52u);
            c.V1 = 0x800000u;
            psm.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u) { psm.WriteU32(c.S0 + 52u, c.V0); } else {
                psm.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 8u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    psm.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.A1 = psm.ReadU32(c.A1);
                } while (c.A1 != 0u);
            }
            // The word at +124 points into a byte stream. Its first two bytes become +128 and +130
            // (w and h below), and the pointer advances by 2 to the bytes that L_0x801ADB24 passes
            // to BlitChar_rare.
            c.A0 = psm.ReadU32(c.S0 + 124u);
            c.V0 = psm.ReadU8(c.A0);
            psm.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = psm.ReadU32(c.S0 + 124u);
            c.V1 = psm.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            psm.WriteU32(c.S0 + 124u, c.V0);
            psm.WriteU16(c.S0 + 130u, (ushort)c.V1);
            goto L_MsgExit;
            L_0x801AD948:
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            psm.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 64u;
            psm.WriteU16(c.SP + 32u, (ushort)0);
            psm.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            psm.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 0x801AD978u;
            SoTN_main.ClearImage(c, m);
            c.V1 = psm.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            // The head gets 6 at +7, 16 at +26, +8 = [+2] - w/2, +10 = [+6] - h/2, 0 and 128 at
            // +12/+13, w and h at +24/+25, 417 at +14, 509 at +38 and 8 at +50. Later records get
            // 3 at +7, +8/+32 = [+2] - w/2 - 4, +20/+44 = [+2] + w/2 + 4, zeroed triples, 508 at
            // +38 and 17 at +50. With [+2] = 128 and w = 64 these are 92 and 164.
            if (c.A1 == 0u) { c.A2 = 0u; } else {
                c.A2 = 0u;
                c.A0 = 128u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.A2 != 0u) { c.V0 = 3u; } else {
                        c.V0 = 3u;
                        c.V0 = 6u;
                        psm.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V0 = 16u;
                        psm.WriteU16(c.A1 + 26u, (ushort)c.V0);
                        c.V0 = psm.ReadU16(c.S0 + 128u);
                        c.V1 = psm.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        psm.WriteU16(c.A1 + 8u, (ushort)c.V1);
                        c.V0 = psm.ReadU16(c.S0 + 130u);
                        c.V1 = psm.ReadU16(c.S0 + 6u);
                        psm.WriteU8(c.A1 + 12u, (byte)0);
                        psm.WriteU8(c.A1 + 13u, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        psm.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        c.V0 = psm.ReadU8(c.S0 + 128u);
                        psm.WriteU8(c.A1 + 24u, (byte)c.V0);
                        c.V1 = psm.ReadU8(c.S0 + 130u);
                        c.V0 = 417u;
                        psm.WriteU16(c.A1 + 14u, (ushort)c.V0);
                        c.V0 = 509u;
                        psm.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 8u;
                        psm.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        psm.WriteU8(c.A1 + 25u, (byte)c.V1);
                        goto L_MsgPrimNext;
                    }
                    psm.WriteU8(c.A1 + 7u, (byte)c.V0);
                    c.V1 = psm.ReadU16(c.S0 + 128u);
                    c.V0 = psm.ReadU16(c.S0 + 2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                    psm.WriteU16(c.A1 + 32u, (ushort)c.V0);
                    psm.WriteU16(c.A1 + 8u, (ushort)c.V0);
                    c.V1 = psm.ReadU16(c.S0 + 128u);
                    c.V0 = psm.ReadU16(c.S0 + 2u);
                    psm.WriteU8(c.A1 + 40u, (byte)0);
                    psm.WriteU8(c.A1 + 28u, (byte)0);
                    psm.WriteU8(c.A1 + 16u, (byte)0);
                    psm.WriteU8(c.A1 + 4u, (byte)0);
                    psm.WriteU8(c.A1 + 41u, (byte)0);
                    psm.WriteU8(c.A1 + 29u, (byte)0);
                    psm.WriteU8(c.A1 + 17u, (byte)0);
                    psm.WriteU8(c.A1 + 5u, (byte)0);
                    psm.WriteU8(c.A1 + 42u, (byte)0);
                    psm.WriteU8(c.A1 + 30u, (byte)0);
                    psm.WriteU8(c.A1 + 18u, (byte)0);
                    psm.WriteU8(c.A1 + 6u, (byte)0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    psm.WriteU16(c.A1 + 44u, (ushort)c.V0);
                    psm.WriteU16(c.A1 + 20u, (ushort)c.V0);
                    c.V0 = 1u;
                    // Record 1 sets all of +10, +22, +34 and +46 to [+6] - h/2 - 4 and puts 128 in
                    // +6/+18/+30/+42. Later records use [+6] + h/2 + 4 and set +5/+17/+29/+41. For
                    // [+6] = 100 and h = 16 these are 88 and 112.
                    if (c.A2 == c.V0) {
                        c.V1 = psm.ReadU16(c.S0 + 130u);
                        c.V0 = psm.ReadU16(c.S0 + 6u);
                        psm.WriteU8(c.A1 + 42u, (byte)c.A0);
                        psm.WriteU8(c.A1 + 30u, (byte)c.A0);
                        psm.WriteU8(c.A1 + 18u, (byte)c.A0);
                        psm.WriteU8(c.A1 + 6u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    } else {
                        c.V1 = psm.ReadU16(c.S0 + 130u);
                        c.V0 = psm.ReadU16(c.S0 + 6u);
                        psm.WriteU8(c.A1 + 41u, (byte)c.A0);
                        psm.WriteU8(c.A1 + 29u, (byte)c.A0);
                        psm.WriteU8(c.A1 + 17u, (byte)c.A0);
                        psm.WriteU8(c.A1 + 5u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                    }
                    psm.WriteU16(c.A1 + 46u, (ushort)c.V0);
                    psm.WriteU16(c.A1 + 34u, (ushort)c.V0);
                    psm.WriteU16(c.A1 + 22u, (ushort)c.V0);
                    psm.WriteU16(c.A1 + 10u, (ushort)c.V0);
                    c.V0 = 508u;
                    psm.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 17u;
                    psm.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    L_MsgPrimNext:
                    c.A1 = psm.ReadU32(c.A1);
                    if (c.A1 == 0u) break;
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // Advances the step at +44.
            c.V0 = psm.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_MsgStoreStep;
            L_0x801ADB24:
            c.V0 = psm.ReadU16(c.S0 + 128u);
            c.V1 = psm.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 >> 1;
            {
                var ll = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)ll;
                c.HI = (uint)((ulong)ll >> 32);
            }
            c.S2 = 0x80080000u;
            c.S2 = c.S2 - 4124u;
            c.S1 = c.S2;
            c.A0 = psm.ReadU32(c.S0 + 124u);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0) {
                psm.WriteU16(c.SP + 40u, (ushort)0);
            } else {
                psm.WriteU16(c.SP + 40u, (ushort)0);
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    psm.WriteU8(c.S1, (byte)0);
                    c.V0 = psm.ReadU16(c.S0 + 128u);
                    c.V1 = psm.ReadU16(c.S0 + 130u);
                    c.V0 = c.V0 >> 1;
                    {
                        var ll = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)ll;
                        c.HI = (uint)((ulong)ll >> 32);
                    }
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0u) break;
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                // S1 goes back to the buffer start, the first drawing destination.
                c.S1 = c.S2;
            }
            c.S3 = 1u;
            // Reads from the stream pointer loaded from +124, which stays unchanged in the object.
            // A 0 byte ends the loop; anything other than 1 goes to BlitChar_rare with A2 = S1 and
            // A3 = w/2, and the V0 left by the call becomes the next pointer.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = psm.ReadU8(c.A0);
                if (c.V0 == 0u) { c.A1 = 0u; break; }
                c.A1 = 0u;
                // A 1 byte is skipped, the SP+40 position resets to 0, and S1 becomes S2 + w*8,
                // which is 512 bytes in for w = 64.
                if (c.V0 != c.S3) { c.A1 = c.SP + 40u; } else {
                    c.A1 = c.SP + 40u;
                    c.V0 = psm.ReadU16(c.S0 + 128u);
                    c.A0 = c.A0 + 1u;
                    psm.WriteU16(c.SP + 40u, (ushort)0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = psm.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 0x801ADBC4u;
                BlitChar_rare(c, m);
                c.A0 = c.V0;
            }
            // Uploads the buffer with LoadTPage, A1–A3 zero and 384, w and h as the stack
            // arguments, then L_MsgNextStep clears +134 and advances the step.
            c.A0 = c.S2;
            c.V0 = 384u;
            psm.WriteU32(c.SP + 16u, c.V0);
            c.V0 = psm.ReadU16(c.S0 + 128u);
            c.A2 = 0u;
            psm.WriteU32(c.SP + 20u, c.V0);
            c.V0 = psm.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            psm.WriteU32(c.SP + 24u, c.V0);
            c.RA = 0x801ADBF4u;
            SoTN_main.LoadTPage(c, m);
            goto L_MsgNextStep;
            L_0x801ADBFC:
            c.V0 = psm.ReadU16(c.S0 + 134u);
            c.V1 = psm.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            psm.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            c.A1 = psm.ReadU32(c.At + 28652u);
            if (c.A1 == 0u) { c.A2 = 0u; } else {
                c.A2 = 0u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.A2 == 0u) {
                        c.V0 = psm.ReadU16(c.S0 + 130u);
                        c.V1 = psm.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        {
                            var ll = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)ll;
                            c.HI = (uint)((ulong)ll >> 32);
                        }
                        c.V0 = c.LO;
                        // Adding 7 before the arithmetic shift rounds a negative product toward
                        // zero, so the shift acts as signed division by 8.
                        if ((int)c.V0 < 0) { c.V0 = c.V0 + 7u; }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = psm.ReadU16(c.A1 + 10u);
                        c.A0 = psm.ReadU8(c.A1 + 18u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16u;
                        psm.WriteU16(c.A1 + 46u, (ushort)c.V1);
                        psm.WriteU16(c.A1 + 34u, (ushort)c.V1);
                        psm.WriteU8(c.A1 + 18u, (byte)c.A0);
                        psm.WriteU8(c.A1 + 6u, (byte)c.A0);
                    } else {
                        c.V0 = psm.ReadU16(c.S0 + 130u);
                        c.V1 = psm.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        {
                            var ll = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)ll;
                            c.HI = (uint)((ulong)ll >> 32);
                        }
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) { c.V0 = c.V0 + 7u; }
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V1 = psm.ReadU16(c.A1 + 34u);
                        c.A0 = psm.ReadU8(c.A1 + 41u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16u;
                        psm.WriteU16(c.A1 + 22u, (ushort)c.V1);
                        psm.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        psm.WriteU8(c.A1 + 41u, (byte)c.A0);
                        psm.WriteU8(c.A1 + 29u, (byte)c.A0);
                    }
                    c.A1 = psm.ReadU32(c.A1);
                    // A zero link ends the walk; A2 counts visited records, so only the first
                    // takes the A2 == 0 branch.
                    if (c.A1 == 0u) break;
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // On the eighth call the step advances through L_MsgNextStep; earlier calls just exit.
            c.V1 = psm.ReadU16(c.S0 + 134u);
            c.V0 = 8u;
            if (c.V1 != c.V0) goto L_MsgExit;
            L_MsgNextStep:
            c.V0 = psm.ReadU16(c.S0 + 44u);
            psm.WriteU16(c.S0 + 134u, (ushort)0);
            c.V0 = c.V0 + 1u;
            L_MsgStoreStep:
            psm.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_MsgExit;
            L_0x801ADD00:
            c.V1 = psm.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            psm.WriteU16(c.At + 28702u, (ushort)0);
            c.V0 = psm.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            psm.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V1 = psm.ReadU16(c.S0 + 134u);
            c.V0 = psm.ReadU16(c.S0 + 48u);
            c.V0 = ((uint)c.V0 < (uint)c.V1) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                c.RA = 0x801ADD58u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A9F58u);
            }
            L_MsgExit:
            c.RA = psm.ReadU32(c.SP + 72u);
            c.S3 = psm.ReadU32(c.SP + 68u);
            c.S2 = psm.ReadU32(c.SP + 64u);
            c.S1 = psm.ReadU32(c.SP + 60u);
            c.S0 = psm.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }
    }
}
