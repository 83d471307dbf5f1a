/*
 * Updates one entity whose pointer arrives in A0 and is kept in S1. A seven-bit parameter decoded
 * from entity+48 and a step counter at entity+44 pick the work: destroying the entity early,
 * setting up a chain of eight 52-byte records, fading entity+144, waiting on global conditions, or
 * moving entity+152. The chain is found through the index at entity+100. It is then walked record
 * by record, and each record is filled with coordinates, byte pairs and shading and handed to a
 * draw routine reached through a function pointer. The set-up step seeds an eight-slot phase table
 * that later frames read and advance, so it must run before any step walks the chain.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
public static partial class SoTN_rbo5 {

    /// <summary>
    /// Entry point with the entity pointer in A0. It reserves a 224-byte frame and saves RA, FP and
    /// S0–S7 so the epilogue at L203 can restore them before returning.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityDopplegangerBlinkWhite_rbo5(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 224u;
        a.WriteU32(c.SP + 188u, c.S1);
        // S1 holds the entity for the rest of the method; every entity+N offset below is relative
        // to it.
        c.S1 = c.A0;
        a.WriteU32(c.SP + 220u, c.RA);
        a.WriteU32(c.SP + 216u, c.FP);
        a.WriteU32(c.SP + 212u, c.S7);
        a.WriteU32(c.SP + 208u, c.S6);
        a.WriteU32(c.SP + 204u, c.S5);
        a.WriteU32(c.SP + 200u, c.S4);
        a.WriteU32(c.SP + 196u, c.S3);
        a.WriteU32(c.SP + 192u, c.S2);
        a.WriteU32(c.SP + 184u, c.S0);
        // Bits 8 to 14 of entity+48 form the parameter, which is kept as a halfword at SP+104 and
        // re-read later. Example: 8448 masks to 8448 and shifts to 33. Bit 6 of the result (value
        // 64) later selects the wave drawing path, and the values 32 and 33 select the swaying
        // strip path.
        c.V0 = a.ReadU16(c.S1 + 48u);
        c.V1 = 29u;
        c.V0 = c.V0 & 32512u;
        c.V0 = c.V0 >> 8;
        a.WriteU16(c.SP + 104u, (ushort) c.V0);
        // Only the low six bits are compared, so parameters 29 and 93 both skip the early exit
        // below.
        c.V0 = c.V0 & 63u;
        if (c.V0 != c.V1) {
            c.V0 = 2149384192u;
            c.V0 = a.ReadU32(c.V0 + 17228u);
            c.V0 = c.V0 & 2u;
            // When bit 1 of the global word at offset 17228 from 2149384192 is set, an entity
            // whose low six parameter bits are not 29 clears the shared word at offset 7164 from
            // 2149056512 and destroys itself, leaving through the common epilogue.
            if (c.V0 != 0u) {
                c.At = 2149056512u;
                a.WriteU32(c.At + 7164u, 0u);
                c.RA = 2149361412u;
                DestroyEntity_rbo5(c, m);
                goto L203_801187c4;
            }
        }
        // While the shared word at offset 7164 is nonzero, only parameters 32 and 33, or a
        // low-six-bit value of 29, carry on. Any other value reaches L4 and the entity is
        // destroyed.
        c.V0 = 2149056512u;
        c.V0 = a.ReadU32(c.V0 + 7164u);
        if (c.V0 == 0u) {
            c.A2 = 4294934529u;
        } else {
            c.A2 = 4294934529u;
            c.T3 = a.ReadU16(c.SP + 104u);
            // Subtracting 32 and testing unsigned below 2 accepts only 32 and 33; smaller values
            // wrap to large unsigned numbers and fail the test.
            c.V0 = c.T3 - 32u;
            c.V0 = c.V0 < 2u ? 1u : 0;
            if (c.V0 != 0u) {
                c.V1 = c.T3 & 63u;
            } else {
                c.V1 = c.T3 & 63u;
                c.V0 = 29u;
                if (c.V1 != c.V0) {
                    goto L4_8011695c;
                }
            }
        }
        // Three halfwords of the shared block at 2147942400 are copied into entity+6, entity+2 and
        // entity+20 on each call that gets this far. Entity+2 and entity+6 become the first two
        // draw arguments, and entity+20 acts as a flag that decides whether extents are subtracted
        // or added.
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 25310u);
        a.WriteU16(c.S1 + 6u, (ushort) c.V0);
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 25306u);
        a.WriteU16(c.S1 + 2u, (ushort) c.V0);
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 25324u);
        a.WriteU16(c.S1 + 20u, (ushort) c.V0);
        // The signed halfword at offset 25388 chooses the frame tables. A2 is 4294934529, which is
        // -32767 as a signed word, and A1 is 4294934530, which is -32766. For -32767, A3 comes
        // from the table at offset 2896 from 2149253120; for -32766 it comes from offset 5748.
        // Both are indexed by the low 15 bits of the halfword at 25390, times 4.
        c.A0 = 2147942400u;
        c.A0 = (uint)(short) a.ReadU16(c.A0 + 25388u);
        if (c.A0 != c.A2) {
            c.A1 = 4294934530u;
        } else {
            c.A1 = 4294934530u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 25390u);
            c.V0 = c.V0 & 32767u;
            c.V0 = c.V0 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.A3 = a.ReadU32(c.At + 2896u);
        }
        if (c.A0 == c.A1) {
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 25390u);
            c.V0 = c.V0 & 32767u;
            c.V0 = c.V0 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.A3 = a.ReadU32(c.At + 5748u);
        }
        // A zero selector or a zero 15-bit index skips all drawing and falls to L4, which destroys
        // the entity.
        if (c.A0 != 0u) {
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 25390u);
            c.V0 = c.V0 & 32767u;
            if (c.V0 != 0u) {
                // A3 points at a frame record. The low 15 bits of its first halfword index the
                // second table below, and the two halfwords after it are summed into S2 and S3.
                // The entity+2 and entity+6 halfwords seed SP+64 and SP+72, the working corner
                // that the drawing code moves and reads.
                c.V0 = a.ReadU16(c.A3);
                c.T2 = a.ReadU16(c.S1 + 2u);
                c.A3 = c.A3 + 2u;
                a.WriteU16(c.SP + 64u, (ushort) c.T2);
                c.T3 = a.ReadU16(c.S1 + 6u);
                c.V1 = c.V0 & 32767u;
                // T1 is taken from the table at offset 17460 from 2149056512 for selector -32767,
                // or from offset -20916 from 2149253120 for -32766. Either way it is indexed by
                // the frame record's 15-bit value times 4.
                if (c.A0 != c.A2) {
                    a.WriteU16(c.SP + 72u, (ushort) c.T3);
                } else {
                    a.WriteU16(c.SP + 72u, (ushort) c.T3);
                    c.V0 = c.V1 << 2;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.T1 = a.ReadU32(c.At + 17460u);
                }
                if (c.A0 != c.A1) {
                    c.V0 = c.V1 << 2;
                } else {
                    c.V0 = c.V1 << 2;
                    c.At = 2149253120u;
                    c.At = c.At + c.V0;
                    c.T1 = a.ReadU32(c.At - 20916u);
                }
                // The four bytes at T1 are read interleaved with the frame halfwords. The first
                // two bytes give the extents, and the last two are added to the frame halfwords to
                // form S2 and S3.
                c.V1 = a.ReadU8(c.T1);
                c.A0 = a.ReadU8(c.T1 + 1u);
                c.A2 = a.ReadU16(c.A3);
                c.A1 = a.ReadU8(c.T1 + 2u);
                c.T0 = a.ReadU16(c.A3 + 2u);
                c.A3 = a.ReadU8(c.T1 + 3u);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 25334u);
                // SP+24 keeps the first byte plus 4 as a byte, and SP+32 keeps that byte minus 4
                // as a halfword. SP+40 keeps the second byte plus 1, masked to a byte, minus 1.
                // Example: bytes 20 and 31 give SP+24 = 24, SP+32 = 20 and SP+40 = 31, while a
                // second byte of 255 wraps to 0 and stores 65535.
                c.V1 = c.V1 + 4u;
                c.A0 = c.A0 + 1u;
                a.WriteU8(c.SP + 24u, (byte) c.V1);
                // Entity fields 30, 25, 26, 28, 34 and 32 are refreshed from the shared block. The
                // byte at entity+25 is later passed as the fourth draw argument.
                a.WriteU16(c.S1 + 30u, (ushort) c.V0);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU8(c.V0 + 25329u);
                c.A0 = c.A0 & 255u;
                a.WriteU8(c.S1 + 25u, (byte) c.V0);
                c.V0 = a.ReadU8(c.SP + 24u);
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 25330u);
                c.V0 = c.V0 - 4u;
                a.WriteU16(c.SP + 32u, (ushort) c.V0);
                a.WriteU16(c.S1 + 26u, (ushort) c.V1);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 25332u);
                c.A0 = c.A0 - 1u;
                a.WriteU16(c.SP + 40u, (ushort) c.A0);
                a.WriteU16(c.S1 + 28u, (ushort) c.V0);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 25338u);
                // S2 is the first frame halfword plus the third T1 byte, and S3 is the second
                // frame halfword plus the fourth T1 byte. Both are added to the corner once per
                // call at L212.
                c.S2 = c.A2 + c.A1;
                a.WriteU16(c.S1 + 34u, (ushort) c.V0);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 25336u);
                a.WriteU16(c.S1 + 32u, (ushort) c.V0);
                c.T2 = a.ReadU16(c.SP + 104u);
                c.A0 = a.ReadU16(c.S1 + 44u);
                // SP+112 points at a 20-byte row chosen by the low six parameter bits: 2149056512
                // + 6444 + index × 20, built as ((index × 4) + index) × 4. Example: parameter 33
                // gives 660, so the row starts 7104 past the base. Its halfwords drive the fade
                // rate, the countdown, the shading divisors and the phase offsets.
                c.V1 = c.T2 & 63u;
                c.V0 = c.V1 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 6444u;
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.SP + 112u, c.V0);
                // Step values of 12 or more skip the state machine and go straight to drawing,
                // with the rcos multiplier set to 3.
                c.V0 = c.A0 < 12u ? 1u : 0;
                if (c.V0 == 0u) {
                    c.S3 = c.T0 + c.A3;
                    goto L31_801187f4;
                }
                c.S3 = c.T0 + c.A3;
                c.V0 = c.A0 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                // Steps 0 to 11 index a table at offset 12352 from 2149253120. Each entry is a
                // code address that the switch maps to one of the state handlers below.
                c.V0 = a.ReadU32(c.At + 12352u);

                uint _jtgt_0325 = c.V0;
                switch (_jtgt_0325) {
                    case 2149361940: goto L39_8011883c;
                    case 2149362288: goto L61_801188b0;
                    case 2149362396: goto L71_8011891c;
                    case 2149362476: goto L88_8011896c;
                    case 2149362504: goto L95_80118978;
                    case 2149362520: goto L98_80118a18;
                    case 2149362536: goto L109_8011898c;
                    case 2149362568: goto L142_80118a40;
                    case 2149362608: goto L159_801189d0;
                    case 2149362644: goto L176_80118a78;
                    case 2149362688: goto L179_80118abc;
                    case 2149362764: goto L205_80118ae4;
                    case 2149362924: goto L215_80118b4c;
                    case 2149363016: goto L31_801187f4;
                    case 2149363308: goto L253_80118bdc;
                    case 2149363408: goto L276_80118c1c;
                    case 2149363544: goto L324_80118bf4;
                    case 2149363692: goto L371_80118c04;
                    case 2149363844: goto L422_80118c2c;
                    case 2149363956: goto L491_80118bb0;
                    case 2149364060: goto L530_80118bec;
                    case 2149364160: goto L580_80118be4;
                    case 2149367592: goto L972_80118d90;
                    case 2149367632: goto L986_80118db0;
                    case 2149367672: goto L1008_80118dd0;
                    case 2149367712: goto L1046_80118df8;
                }
                // An entry that matches none of the listed handlers is passed to Dispatcher.Call,
                // and the method returns right after it.
                Dispatcher.Call(c, m, c.V0);
                return;

                // Set-up step. func_8011BD48 is given the entity, and a nonzero result destroys
                // it. Otherwise the routine whose address sits at offset -14408 from 2147745792 is
                // called with 4 and 8. Its 16-bit result is sign-extended and saved at entity+100
                // as the chain index.
                L39_8011883c: ;
                c.A0 = c.S1;
                c.RA = 2149361948u;
                func_8011BD48_rbo5(c, m);
                if (c.V0 != 0u) {
                    c.A0 = 4u;
                    goto L4_8011695c;
                }
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14408u);
                c.A1 = 8u;
                c.RA = 2149361976u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 4294967295u;
                // A result of -1 is stored and then the entity is destroyed, so entity+100 is left
                // at -1 on that path.
                if (c.V0 == c.V1) {
                    a.WriteU32(c.S1 + 100u, c.V0);
                    goto L4_8011695c;
                }
                a.WriteU32(c.S1 + 100u, c.V0);
                c.A3 = 16u;
                c.A0 = 128u;
                c.A2 = 2147942400u;
                c.A2 = c.A2 + 25340u;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 6380u;
                a.WriteU32(c.SP + 80u, 0u);
                c.V1 = a.ReadU32(c.S1 + 100u);
                // Entity+52 receives the constant 276824064 before the chain is filled.
                c.V0 = 276824064u;
                a.WriteU32(c.S1 + 52u, c.V0);
                // S0 is the first record: 2148007936 + 28652 + index × 52, where the shifts and
                // adds build 3, 12, 13 and then 52 times the index. Example: index 5 gives 260
                // past that base.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.S0 = c.V0 + c.V1;
                // Visits eight records. Pass i writes i × 512 into phase slot i of the table at
                // offset 6380 from 2149056512, so the slots hold 0, 512, up to 3584. It sets the
                // four byte triples at 4–6, 16–18, 28–30 and 40–42 to 128. It copies the row's +6
                // halfword to +14 and its +16 halfword plus 6 to +50, sets +26 to 16, and sets +38
                // to the shared halfword at 25340 plus 2.
                do {
                    Interrupts.Poll(c, m);
                    c.T3 = a.ReadU32(c.SP + 80u);
                    c.V0 = c.T3 << 9;
                    a.WriteU32(c.A1, c.V0);
                    a.WriteU16(c.S0 + 26u, (ushort) c.A3);
                    c.T2 = a.ReadU32(c.SP + 112u);
                    c.V0 = a.ReadU16(c.T2 + 6u);
                    a.WriteU8(c.S0 + 41u, (byte) c.A0);
                    a.WriteU8(c.S0 + 42u, (byte) c.A0);
                    a.WriteU8(c.S0 + 40u, (byte) c.A0);
                    a.WriteU8(c.S0 + 29u, (byte) c.A0);
                    a.WriteU8(c.S0 + 30u, (byte) c.A0);
                    a.WriteU8(c.S0 + 28u, (byte) c.A0);
                    a.WriteU8(c.S0 + 17u, (byte) c.A0);
                    a.WriteU8(c.S0 + 18u, (byte) c.A0);
                    a.WriteU8(c.S0 + 16u, (byte) c.A0);
                    a.WriteU8(c.S0 + 5u, (byte) c.A0);
                    a.WriteU8(c.S0 + 6u, (byte) c.A0);
                    a.WriteU8(c.S0 + 4u, (byte) c.A0);
                    a.WriteU16(c.S0 + 14u, (ushort) c.V0);
                    c.V0 = a.ReadU16(c.A2);
                    c.V0 = c.V0 + 2u;
                    a.WriteU16(c.S0 + 38u, (ushort) c.V0);
                    c.V0 = a.ReadU16(c.T2 + 16u);
                    c.T3 = c.T3 + 1u;
                    a.WriteU32(c.SP + 80u, c.T3);
                    c.V0 = c.V0 + 6u;
                    a.WriteU16(c.S0 + 50u, (ushort) c.V0);
                    c.V0 = (int)c.T3 < 8 ? 1u : 0;
                    // The next record is the word at offset 0 of the current one, read after this
                    // record's fields are written; the counter at SP+80 ends the loop after eight
                    // records.
                    c.S0 = a.ReadU32(c.S0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.A1 = c.A1 + 4u;
                } while (true);
                c.A1 = c.A1 + 4u;
                // Clears entity+144 and entity+152 and sets entity+154 to 256. It copies the row's
                // +18 halfword to entity+138, the per-call increment for the angle and phase
                // slots, then advances the step by one.
                c.A0 = a.ReadU16(c.T2 + 18u);
                c.V1 = a.ReadU16(c.S1 + 44u);
                c.V0 = 256u;
                a.WriteU16(c.S1 + 144u, (ushort)0);
                a.WriteU16(c.S1 + 152u, (ushort)0);
                a.WriteU16(c.S1 + 154u, (ushort) c.V0);
                c.V1 = c.V1 + 1u;
                a.WriteU16(c.S1 + 138u, (ushort) c.A0);
                a.WriteU16(c.S1 + 44u, (ushort) c.V1);
                // Parameter 32 overrides the step with 8, and parameter 33 overrides it with 10
                // (written at L209). Any other value keeps the incremented step and goes on to
                // draw.
                c.T3 = a.ReadU16(c.SP + 104u);
                c.V0 = 32u;
                c.V1 = c.T3;
                if (c.V1 != c.V0) {
                    c.V0 = 33u;
                } else {
                    c.V0 = 33u;
                    c.V0 = 8u;
                    a.WriteU16(c.S1 + 44u, (ushort) c.V0);
                    c.V0 = 33u;
                }
                if (c.V1 != c.V0) {
                    c.T2 = 3u;
                    goto L212_80118c4c;
                }
                c.T2 = 3u;
                c.V0 = 10u;
                goto L209_80118c44;
                // Fade-in step. A row +14 halfword of 28680 raises entity+144 by 80, and any other
                // value raises it by 10. Once the signed result passes 256 it is clamped to 256
                // and the step advances. Example: 250 + 10 = 260, which is clamped to 256.
                L61_801188b0: ;
                c.T2 = a.ReadU32(c.SP + 112u);
                c.V1 = (uint)(short) a.ReadU16(c.T2 + 14u);
                c.V0 = 28680u;
                if (c.V1 == c.V0) {
                    c.V0 = a.ReadU16(c.S1 + 144u);
                    c.V0 = c.V0 + 80u;
                } else {
                    c.V0 = a.ReadU16(c.S1 + 144u);
                    c.V0 = c.V0 + 10u;
                }
                a.WriteU16(c.S1 + 144u, (ushort) c.V0);
                c.V0 = (uint)(short) a.ReadU16(c.S1 + 144u);
                c.V0 = (int)c.V0 < 257 ? 1u : 0;
                if (c.V0 != 0u) {
                    c.T2 = 3u;
                    goto L212_80118c4c;
                }
                c.T2 = 3u;
                c.V0 = 256u;
                a.WriteU16(c.S1 + 144u, (ushort) c.V0);
                // On reaching 256, the row's +14 halfword seeds the countdown at entity+128 that
                // the wait steps decrement.
                c.T3 = a.ReadU32(c.SP + 112u);
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V1 = a.ReadU16(c.T3 + 14u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 44u, (ushort) c.V0);
                a.WriteU16(c.S1 + 128u, (ushort) c.V1);
                goto L212_80118c4c;
                // Rows whose signed +14 halfword is below 28672 go straight to the countdown.
                // Otherwise entity+128 is set to 8, and values 28672 to 28681 select a handler
                // through the ten-entry table at offset 12400 from 2149253120. Larger values count
                // down too.
                L71_8011891c: ;
                c.T2 = a.ReadU32(c.SP + 112u);
                c.V0 = (uint)(short) a.ReadU16(c.T2 + 14u);
                c.V0 = (int)c.V0 < 28672 ? 1u : 0;
                if (c.V0 != 0u) {
                    c.V0 = 8u;
                    goto L159_801189d0;
                }
                c.V0 = 8u;
                a.WriteU16(c.S1 + 128u, (ushort) c.V0);
                c.V0 = (uint)(short) a.ReadU16(c.T2 + 14u);
                c.V1 = c.V0 - 28672u;
                c.V0 = c.V1 < 10u ? 1u : 0;
                if (c.V0 == 0u) {
                    c.V0 = c.V1 << 2;
                    goto L159_801189d0;
                }
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 12400u);

                uint _jtgt_03b1 = c.V0;
                switch (_jtgt_03b1) {
                    case 2149362476: goto L88_8011896c;
                    case 2149362504: goto L95_80118978;
                    case 2149362520: goto L98_80118a18;
                    case 2149362536: goto L109_8011898c;
                    case 2149362568: goto L142_80118a40;
                    case 2149362608: goto L159_801189d0;
                    case 2149363308: goto L253_80118bdc;
                    case 2149363408: goto L276_80118c1c;
                    case 2149363544: goto L324_80118bf4;
                    case 2149363692: goto L371_80118c04;
                    case 2149363844: goto L422_80118c2c;
                    case 2149363956: goto L491_80118bb0;
                    case 2149364060: goto L530_80118bec;
                    case 2149364160: goto L580_80118be4;
                    case 2149367592: goto L972_80118d90;
                    case 2149367632: goto L986_80118db0;
                    case 2149367672: goto L1008_80118dd0;
                    case 2149367712: goto L1046_80118df8;
                }
                Dispatcher.Call(c, m, c.V0);
                return;

                // Wait handlers. Each tests one global condition: while it holds, the step stays
                // put and only the countdown at L159 runs; when it fails, L175 advances the step
                // before the countdown. This one holds while the signed halfword at offset 17186
                // from 2149384192 is nonzero.
                L88_8011896c: ;
                c.V0 = 2149384192u;
                c.V0 = (uint)(short) a.ReadU16(c.V0 + 17186u);
                if (c.V0 != 0u) {
                    goto L159_801189d0;
                }
                goto L175_80118a74;
                // Holds while the halfword at offset 25348 of the shared block equals 11.
                L95_80118978: ;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 25348u);
                c.V0 = 11u;
                goto L160_801189e0;
                // Holds while the byte at offset 25476 of the shared block equals 192.
                L98_80118a18: ;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU8(c.V1 + 25476u);
                c.V0 = 192u;
                goto L160_801189e0;
                // Holds while bit 22 (value 4194304) of the word at offset 17228 from 2149384192
                // is set.
                L109_8011898c: ;
                c.V0 = 2149384192u;
                c.V0 = a.ReadU32(c.V0 + 17228u);
                c.V1 = 4194304u;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0u) {
                    goto L159_801189d0;
                }
                goto L175_80118a74;
                // Holds while the full word at offset 25348 equals 196614, built as 196608 OR 6.
                L142_80118a40: ;
                c.V1 = 196608u;
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 25348u);
                c.V1 = c.V1 | 6u;
                L160_801189e0: ;
                if (c.V0 == c.V1) {
                    goto L159_801189d0;
                }
                // Advances the step and falls into the countdown. If the countdown also expires on
                // the same call, the step moves by two.
                L175_80118a74: ;
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 44u, (ushort) c.V0);
                // Countdown: entity+128 drops by one and only its low 16 bits are tested; at zero,
                // L628 advances the step. Example: the 8 set by the L71 handler is decremented on
                // that same call and reaches zero on the eighth call.
                L159_801189d0: ;
                c.V0 = a.ReadU16(c.S1 + 128u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S1 + 128u, (ushort) c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u) {
                    c.T2 = 3u;
                    goto L212_80118c4c;
                }
                c.T2 = 3u;
                goto L628_80118c34;
                // Fade-out step. Entity+144 drops by 10 per call, and drawing continues while the
                // 16-bit result is not negative. Example: 5 - 10 gives -5, which ends the entity.
                L176_80118a78: ;
                c.V0 = a.ReadU16(c.S1 + 144u);
                c.V0 = c.V0 - 10u;
                a.WriteU16(c.S1 + 144u, (ushort) c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0) {
                    c.T2 = 3u;
                    goto L212_80118c4c;
                }
                // A negative fade value leaves both blocks here and reaches L4, destroying the
                // entity.
                c.T2 = 3u;
            }
        }
        // Shared exit for the destroy paths: DestroyEntity_rbo5 is given the entity, and the
        // epilogue restores the saved registers.
        L4_8011695c: ;
        c.A0 = c.S1;
        c.RA = 2149362680u;
        DestroyEntity_rbo5(c, m);
        goto L203_801187c4;
        // Grow step. It sets the shared word at 7164 to 1 and adds 8 to entity+152 and 256 to
        // entity+156 per call. While the signed entity+152 stays below 129, it draws with the step
        // unchanged. Past that, entity+152 is clamped to 128, the global halfword at offset 17318
        // from 2149384192 is set to 2, and the step advances. Starting from 0, entity+152 reaches
        // 128 after 16 calls and is clamped on the 17th.
        L179_80118abc: ;
        c.V0 = a.ReadU16(c.S1 + 152u);
        c.V1 = 1u;
        c.At = 2149056512u;
        a.WriteU32(c.At + 7164u, c.V1);
        c.V0 = c.V0 + 8u;
        a.WriteU16(c.S1 + 152u, (ushort) c.V0);
        c.V0 = a.ReadU16(c.S1 + 156u);
        c.V1 = (uint)(short) a.ReadU16(c.S1 + 152u);
        c.V0 = c.V0 + 256u;
        c.V1 = (int)c.V1 < 129 ? 1u : 0;
        if (c.V1 != 0u) {
            a.WriteU16(c.S1 + 156u, (ushort) c.V0);
            goto L31_801187f4;
        }
        a.WriteU16(c.S1 + 156u, (ushort) c.V0);
        c.V0 = 128u;
        a.WriteU16(c.S1 + 152u, (ushort) c.V0);
        c.V0 = 2u;
        c.At = 2149384192u;
        a.WriteU16(c.At + 17318u, (ushort) c.V0);
        goto L628_80118c34;
        // Shrink step. Entity+152 drops by 8 while entity+156 keeps rising by 256. When entity+152
        // goes negative, the global halfword at 17318 becomes 3 and entity+48 becomes 6912, so the
        // next decode yields parameter 27. The step resets to 1, each of the eight records gets
        // 351 at +14, and the shared word at 7164 is cleared. The method then returns without
        // drawing.
        L205_80118ae4: ;
        c.V0 = a.ReadU16(c.S1 + 152u);
        c.V0 = c.V0 - 8u;
        a.WriteU16(c.S1 + 152u, (ushort) c.V0);
        c.V0 = a.ReadU16(c.S1 + 156u);
        c.V1 = (uint)(short) a.ReadU16(c.S1 + 152u);
        c.V0 = c.V0 + 256u;
        if ((int)c.V1 >= 0) {
            a.WriteU16(c.S1 + 156u, (ushort) c.V0);
            goto L31_801187f4;
        }
        a.WriteU16(c.S1 + 156u, (ushort) c.V0);
        c.A0 = 351u;
        c.V0 = 3u;
        a.WriteU32(c.SP + 80u, 0u);
        c.At = 2149384192u;
        a.WriteU16(c.At + 17318u, (ushort) c.V0);
        c.V1 = a.ReadU32(c.S1 + 100u);
        c.V0 = 6912u;
        a.WriteU16(c.S1 + 48u, (ushort) c.V0);
        c.V0 = 1u;
        a.WriteU16(c.S1 + 44u, (ushort) c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        do {
            Interrupts.Poll(c, m);
            c.T3 = a.ReadU32(c.SP + 80u);
            c.T3 = c.T3 + 1u;
            c.V0 = (int)c.T3 < 8 ? 1u : 0;
            a.WriteU32(c.SP + 80u, c.T3);
            a.WriteU16(c.S0 + 14u, (ushort) c.A0);
            c.S0 = a.ReadU32(c.S0);
        } while (c.V0 != 0u);
        c.At = 2149056512u;
        a.WriteU32(c.At + 7164u, 0u);
        goto L203_801187c4;
        // Hold step. It keeps the shared word at 7164 at 1, raises entity+152 by 8 and clamps it
        // to 128 as soon as it passes 128, and adds 256 to entity+156.
        L215_80118b4c: ;
        c.V0 = a.ReadU16(c.S1 + 152u);
        c.A0 = 1u;
        c.At = 2149056512u;
        a.WriteU32(c.At + 7164u, c.A0);
        c.V0 = c.V0 + 8u;
        a.WriteU16(c.S1 + 152u, (ushort) c.V0);
        c.V0 = a.ReadU16(c.S1 + 156u);
        c.V1 = (uint)(short) a.ReadU16(c.S1 + 152u);
        c.V0 = c.V0 + 256u;
        c.V1 = (int)c.V1 < 129 ? 1u : 0;
        if (c.V1 != 0u) {
            a.WriteU16(c.S1 + 156u, (ushort) c.V0);
        } else {
            a.WriteU16(c.S1 + 156u, (ushort) c.V0);
            c.V0 = 128u;
            a.WriteU16(c.S1 + 152u, (ushort) c.V0);
        }
        // The shared halfword at 17318 is set to 2 by the grow step and 3 by the shrink step; this
        // step advances only when it reads 1.
        c.V0 = 2149384192u;
        c.V0 = a.ReadU16(c.V0 + 17318u);
        if (c.V0 != c.A0) {
            c.T2 = 3u;
            goto L212_80118c4c;
        }
        c.T2 = 3u;
        // Step advance shared by several handlers. Entity+44 plus one is written at L209, which
        // the parameter-33 set-up also enters with 10 already in V0.
        L628_80118c34: ;
        c.V0 = a.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        L209_80118c44: ;
        a.WriteU16(c.S1 + 44u, (ushort) c.V0);
        L31_801187f4: ;
        c.T2 = 3u;
        // Drawing preparation. SP+88 and SP+96 hold the multipliers 3 and 6 for the rcos and rsin
        // offsets on the wave path, and T2 is 3 on every route into L212. Entity+156 and
        // entity+152 are copied to SP+48 and SP+56, which become the rsin angle and the scale on
        // the parameter 32 and 33 path.
        L212_80118c4c: ;
        c.T3 = 6u;
        a.WriteU32(c.SP + 88u, c.T2);
        a.WriteU32(c.SP + 96u, c.T3);
        c.T2 = a.ReadU16(c.S1 + 156u);
        c.T3 = a.ReadU32(c.SP + 112u);
        a.WriteU16(c.SP + 48u, (ushort) c.T2);
        c.V0 = (uint)(short) a.ReadU16(c.T3 + 14u);
        c.T2 = a.ReadU16(c.S1 + 152u);
        // A row whose signed +14 halfword is 28682 zeroes both multipliers, so the rcos and rsin
        // offsets at L38 come out as zero.
        c.V1 = 28682u;
        if (c.V0 != c.V1) {
            a.WriteU16(c.SP + 56u, (ushort) c.T2);
        } else {
            a.WriteU16(c.SP + 56u, (ushort) c.T2);
            a.WriteU32(c.SP + 96u, 0u);
            a.WriteU32(c.SP + 88u, 0u);
        }
        // Entity+130 gains entity+138 on each call that reaches here. It is the angle passed to
        // rcos and rsin at L38.
        c.V0 = a.ReadU16(c.S1 + 130u);
        c.V1 = a.ReadU16(c.S1 + 138u);
        c.A0 = a.ReadU16(c.S1 + 20u);
        c.V0 = c.V0 + c.V1;
        // The corner at SP+64 moves by S2, subtracted when entity+20 is set and added when it is
        // clear; SP+72 gains S3 either way.
        if (c.A0 == 0u) {
            a.WriteU16(c.S1 + 130u, (ushort) c.V0);
        } else {
            a.WriteU16(c.S1 + 130u, (ushort) c.V0);
            c.T3 = a.ReadU16(c.SP + 64u);
            c.V0 = c.T3 - c.S2;
            goto L218_80118c9c;
        }
        c.T2 = a.ReadU16(c.SP + 64u);
        c.V0 = c.T2 + c.S2;
        L218_80118c9c: ;
        a.WriteU16(c.SP + 64u, (ushort) c.V0);
        c.T3 = a.ReadU16(c.SP + 72u);
        c.T2 = a.ReadU16(c.SP + 32u);
        a.WriteU32(c.SP + 80u, 0u);
        c.V0 = c.T3 + c.S3;
        c.V1 = c.T2 << 16;
        a.WriteU16(c.SP + 72u, (ushort) c.V0);
        // Halves the signed SP+32 extent, rounding toward zero by adding the sign bit before the
        // arithmetic shift. Example: 7 gives 3, and -5 gives (-5 + 1) >> 1 = -2.
        c.V0 = (uint)((int)c.V1 >> 16);
        c.V1 = c.V1 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        c.T3 = a.ReadU16(c.SP + 64u);
        c.T2 = a.ReadU16(c.SP + 64u);
        c.T3 = c.T3 - c.V0;
        c.T2 = c.T2 + c.V0;
        // SP+136 and SP+144 are the corner minus and plus that half, used as bases on the wave
        // path for the two settings of entity+20. SP+152 holds 4 plus the half, and its first byte
        // is kept at SP+160.
        a.WriteU32(c.SP + 136u, c.T3);
        c.T3 = 4u;
        a.WriteU32(c.SP + 144u, c.T2);
        // S0 is recomputed as the first record of the chain (index × 52 past 2148007936 + 28652),
        // and SP+80 counts the record being filled, from 0 to 7.
        c.V1 = a.ReadU32(c.S1 + 100u);
        c.T3 = c.T3 + c.V0;
        a.WriteU32(c.SP + 152u, c.T3);
        c.T2 = a.ReadU8(c.SP + 152u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        a.WriteU8(c.SP + 160u, (byte) c.T2);
        // Per-record loop. Parameters without bit 6 (value 64) take the strip path at L540. With
        // bit 6, the record number indexes the table at offset 12440 from 2149253120 to pick a
        // per-record handler. The number stays below 8 on every pass, so the guard before the
        // table read does not fire here.
        L233_80118cd4: ;
        Interrupts.Poll(c, m);
        c.T3 = a.ReadU16(c.SP + 104u);
        c.V0 = c.T3 & 64u;
        if (c.V0 == 0u) {
            goto L540_80118f10;
        }
        c.T2 = a.ReadU32(c.SP + 80u);
        c.V0 = c.T2 < 8u ? 1u : 0;
        if (c.V0 == 0u) {
            c.V0 = c.T2 << 2;
            goto L38_80118e54;
        }
        c.V0 = c.T2 << 2;
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU32(c.At + 12440u);

        uint _jtgt_0a12 = c.V0;
        switch (_jtgt_0a12) {
            case 2149363308: goto L253_80118bdc;
            case 2149363408: goto L276_80118c1c;
            case 2149363544: goto L324_80118bf4;
            case 2149363692: goto L371_80118c04;
            case 2149363844: goto L422_80118c2c;
            case 2149363956: goto L491_80118bb0;
            case 2149364060: goto L530_80118bec;
            case 2149364160: goto L580_80118be4;
            case 2149367592: goto L972_80118d90;
            case 2149367632: goto L986_80118db0;
            case 2149367672: goto L1008_80118dd0;
            case 2149367712: goto L1046_80118df8;
        }
        Dispatcher.Call(c, m, c.V0);
        return;

        // Per-record handlers for the wave path. Each writes the halfword pairs at 8/10 and 20/22
        // and the byte pairs at 12/13 and 24/25 of the current record. Their sources are the
        // corner, the SP+136/SP+144 bases, the SP+32 and SP+40 extents and the SP+152 byte, with
        // entity+20 choosing minus or plus. Each handler then joins L38, which fills the remaining
        // pairs. This one puts the base at +20 and the corner at +8, with byte 12 set to 4 and
        // byte 24 taken from SP+152.
        L253_80118bdc: ;
        c.V0 = a.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u) {
            c.T3 = a.ReadU16(c.SP + 136u);
            a.WriteU16(c.S0 + 20u, (ushort) c.T3);
        } else {
            c.T2 = a.ReadU16(c.SP + 144u);
            a.WriteU16(c.S0 + 20u, (ushort) c.T2);
        }
        c.T3 = a.ReadU16(c.SP + 64u);
        c.T2 = 4u;
        a.WriteU8(c.S0 + 12u, (byte) c.T2);
        a.WriteU16(c.S0 + 8u, (ushort) c.T3);
        c.T3 = a.ReadU8(c.SP + 152u);
        a.WriteU8(c.S0 + 24u, (byte) c.T3);
        c.T2 = a.ReadU16(c.SP + 72u);
        c.T3 = 1u;
        a.WriteU8(c.S0 + 25u, (byte) c.T3);
        a.WriteU16(c.S0 + 22u, (ushort) c.T2);
        a.WriteU16(c.S0 + 10u, (ushort) c.T2);
        c.T2 = 1u;
        a.WriteU8(c.S0 + 13u, (byte) c.T2);
        goto L38_80118e54;
        // L276 takes +8 from the SP+136/SP+144 base and +20 from the corner ∓ SP+32, with byte 12
        // from SP+152 and byte 24 from SP+32 + 4.
        L276_80118c1c: ;
        c.V0 = a.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u) {
            c.T3 = a.ReadU16(c.SP + 136u);
            a.WriteU16(c.S0 + 8u, (ushort) c.T3);
            c.T2 = a.ReadU16(c.SP + 64u);
            c.T3 = a.ReadU16(c.SP + 32u);
            c.V0 = c.T2 - c.T3;
        } else {
            c.T2 = a.ReadU16(c.SP + 144u);
            a.WriteU16(c.S0 + 8u, (ushort) c.T2);
            c.T3 = a.ReadU16(c.SP + 64u);
            c.T2 = a.ReadU16(c.SP + 32u);
            c.V0 = c.T3 + c.T2;
        }
        a.WriteU16(c.S0 + 20u, (ushort) c.V0);
        c.T3 = a.ReadU8(c.SP + 152u);
        a.WriteU8(c.S0 + 12u, (byte) c.T3);
        c.T2 = a.ReadU16(c.SP + 32u);
        c.V0 = c.T2 + 4u;
        a.WriteU8(c.S0 + 24u, (byte) c.V0);
        c.T3 = a.ReadU16(c.SP + 72u);
        c.T2 = 1u;
        a.WriteU8(c.S0 + 25u, (byte) c.T2);
        a.WriteU16(c.S0 + 22u, (ushort) c.T3);
        a.WriteU16(c.S0 + 10u, (ushort) c.T3);
        c.T3 = 1u;
        a.WriteU8(c.S0 + 13u, (byte) c.T3);
        goto L38_80118e54;
        // L324 gives both +8 and +20 the value corner ∓ SP+32. It sets +22 to SP+72 plus half of
        // SP+40 (halved toward zero), byte 13 to 1, and byte 25 to 1 plus that half.
        L324_80118bf4: ;
        c.V0 = a.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u) {
            c.T2 = a.ReadU16(c.SP + 64u);
            c.T3 = a.ReadU16(c.SP + 32u);
            c.V0 = c.T2 - c.T3;
        } else {
            c.T2 = a.ReadU16(c.SP + 64u);
            c.T3 = a.ReadU16(c.SP + 32u);
            c.V0 = c.T2 + c.T3;
        }
        a.WriteU16(c.S0 + 20u, (ushort) c.V0);
        a.WriteU16(c.S0 + 8u, (ushort) c.V0);
        c.T2 = a.ReadU16(c.SP + 32u);
        c.V0 = c.T2 + 4u;
        a.WriteU8(c.S0 + 24u, (byte) c.V0);
        a.WriteU8(c.S0 + 12u, (byte) c.V0);
        c.T3 = a.ReadU16(c.SP + 72u);
        a.WriteU16(c.S0 + 10u, (ushort) c.T3);
        c.T2 = a.ReadU16(c.SP + 40u);
        c.V0 = c.T2 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        c.V0 = c.T3 + c.V1;
        c.T3 = 1u;
        c.T2 = 1u;
        c.V1 = c.T2 + c.V1;
        a.WriteU16(c.S0 + 22u, (ushort) c.V0);
        a.WriteU8(c.S0 + 13u, (byte) c.T3);
        a.WriteU8(c.S0 + 25u, (byte) c.V1);
        goto L38_80118e54;
        // L371 follows L324 but sets +10 to SP+72 plus half of SP+40 and +22 to SP+72 + SP+40. It
        // sets byte 13 to 1 plus the half and byte 25 to SP+40 + 1.
        L371_80118c04: ;
        c.V0 = a.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u) {
            c.T3 = a.ReadU16(c.SP + 64u);
            c.T2 = a.ReadU16(c.SP + 32u);
            c.V0 = c.T3 - c.T2;
        } else {
            c.T3 = a.ReadU16(c.SP + 64u);
            c.T2 = a.ReadU16(c.SP + 32u);
            c.V0 = c.T3 + c.T2;
        }
        a.WriteU16(c.S0 + 20u, (ushort) c.V0);
        a.WriteU16(c.S0 + 8u, (ushort) c.V0);
        c.T3 = a.ReadU16(c.SP + 32u);
        c.V0 = c.T3 + 4u;
        a.WriteU8(c.S0 + 24u, (byte) c.V0);
        a.WriteU8(c.S0 + 12u, (byte) c.V0);
        c.T2 = a.ReadU16(c.SP + 40u);
        c.T3 = a.ReadU16(c.SP + 72u);
        c.V0 = c.T2 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        c.V0 = c.T3 + c.V1;
        a.WriteU16(c.S0 + 10u, (ushort) c.V0);
        c.V0 = c.T3 + c.T2;
        c.T2 = 1u;
        c.V1 = c.T2 + c.V1;
        a.WriteU16(c.S0 + 22u, (ushort) c.V0);
        a.WriteU8(c.S0 + 13u, (byte) c.V1);
        c.T3 = a.ReadU16(c.SP + 40u);
        c.V0 = c.T3 + 1u;
        a.WriteU8(c.S0 + 25u, (byte) c.V0);
        goto L38_80118e54;
        // L422 and L491 set V1 to SP+40 plus 1 before sharing L612, which writes V1 to bytes 13
        // and 25 and writes SP+72 + SP+40 to halfwords 10 and 22.
        L422_80118c2c: ;
        c.V0 = a.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u) {
            c.T2 = a.ReadU16(c.SP + 64u);
            c.T3 = a.ReadU16(c.SP + 32u);
            c.V0 = c.T2 - c.T3;
            a.WriteU16(c.S0 + 8u, (ushort) c.V0);
            c.T2 = a.ReadU16(c.SP + 136u);
            a.WriteU16(c.S0 + 20u, (ushort) c.T2);
        } else {
            c.T3 = a.ReadU16(c.SP + 64u);
            c.T2 = a.ReadU16(c.SP + 32u);
            c.V0 = c.T3 + c.T2;
            a.WriteU16(c.S0 + 8u, (ushort) c.V0);
            c.T3 = a.ReadU16(c.SP + 144u);
            a.WriteU16(c.S0 + 20u, (ushort) c.T3);
        }
        c.T2 = a.ReadU16(c.SP + 40u);
        c.T3 = a.ReadU16(c.SP + 32u);
        c.V1 = c.T2 + 1u;
        c.V0 = c.T3 + 4u;
        a.WriteU8(c.S0 + 12u, (byte) c.V0);
        c.T2 = a.ReadU8(c.SP + 152u);
        a.WriteU8(c.S0 + 24u, (byte) c.T2);
        goto L612_80118e2c;
        L491_80118bb0: ;
        c.V0 = a.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u) {
            c.T3 = a.ReadU16(c.SP + 136u);
            a.WriteU16(c.S0 + 8u, (ushort) c.T3);
        } else {
            c.T2 = a.ReadU16(c.SP + 144u);
            a.WriteU16(c.S0 + 8u, (ushort) c.T2);
        }
        c.T3 = a.ReadU16(c.SP + 40u);
        c.T2 = a.ReadU16(c.SP + 64u);
        c.V1 = c.T3 + 1u;
        a.WriteU16(c.S0 + 20u, (ushort) c.T2);
        c.T3 = a.ReadU8(c.SP + 152u);
        c.T2 = 4u;
        a.WriteU8(c.S0 + 24u, (byte) c.T2);
        a.WriteU8(c.S0 + 12u, (byte) c.T3);
        L612_80118e2c: ;
        c.T3 = a.ReadU16(c.SP + 72u);
        c.T2 = a.ReadU16(c.SP + 40u);
        a.WriteU8(c.S0 + 25u, (byte) c.V1);
        a.WriteU8(c.S0 + 13u, (byte) c.V1);
        c.V0 = c.T3 + c.T2;
        a.WriteU16(c.S0 + 22u, (ushort) c.V0);
        a.WriteU16(c.S0 + 10u, (ushort) c.V0);
        goto L38_80118e54;
        // L530 and L580 both put halfwords 8 and 20 at the corner and bytes 12 and 24 at 4. L530
        // sets +10 to SP+72 + SP+40 and +22 to SP+72 plus half of SP+40. L580 sets +22 to SP+72
        // and +10 to SP+72 plus the half.
        L530_80118bec: ;
        c.T3 = a.ReadU16(c.SP + 64u);
        c.T2 = 4u;
        a.WriteU8(c.S0 + 24u, (byte) c.T2);
        a.WriteU16(c.S0 + 20u, (ushort) c.T3);
        a.WriteU16(c.S0 + 8u, (ushort) c.T3);
        c.T3 = 4u;
        a.WriteU8(c.S0 + 12u, (byte) c.T3);
        c.T2 = a.ReadU16(c.SP + 72u);
        c.T3 = a.ReadU16(c.SP + 40u);
        c.V0 = c.T2 + c.T3;
        a.WriteU16(c.S0 + 10u, (ushort) c.V0);
        c.V0 = c.T3 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        c.V0 = c.T2 + c.V1;
        a.WriteU16(c.S0 + 22u, (ushort) c.V0);
        c.V0 = c.T3 + 1u;
        c.T2 = 1u;
        c.V1 = c.T2 + c.V1;
        a.WriteU8(c.S0 + 13u, (byte) c.V0);
        a.WriteU8(c.S0 + 25u, (byte) c.V1);
        goto L38_80118e54;
        L580_80118be4: ;
        c.T3 = a.ReadU16(c.SP + 64u);
        c.T2 = 4u;
        a.WriteU8(c.S0 + 24u, (byte) c.T2);
        a.WriteU16(c.S0 + 20u, (ushort) c.T3);
        a.WriteU16(c.S0 + 8u, (ushort) c.T3);
        c.T3 = 4u;
        a.WriteU8(c.S0 + 12u, (byte) c.T3);
        c.T2 = a.ReadU16(c.SP + 40u);
        c.T3 = a.ReadU16(c.SP + 72u);
        c.V0 = c.T2 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        c.V0 = c.T3 + c.V1;
        c.T2 = 1u;
        c.V1 = c.T2 + c.V1;
        a.WriteU16(c.S0 + 22u, (ushort) c.T3);
        c.T3 = 1u;
        a.WriteU16(c.S0 + 10u, (ushort) c.V0);
        a.WriteU8(c.S0 + 13u, (byte) c.V1);
        a.WriteU8(c.S0 + 25u, (byte) c.T3);
        // L38 fills the pairs at 32/34 and 44/46. rcos of entity+130 is shifted down 4, multiplied
        // by the SP+88 multiplier and shifted down 12, then added to SP+136 when entity+20 is set
        // or to SP+144 when it is clear. Example: rcos returning 4096 gives 256 × 3 = 768, which
        // shifts to 0.
        L38_80118e54: ;
        c.V0 = a.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u) {
            c.A0 = (uint)(short) a.ReadU16(c.S1 + 130u);
            c.RA = 2149364276u;
            SoTN_main.rcos(c, m);
            c.T2 = a.ReadU32(c.SP + 88u);
            c.V0 = (uint)((int)c.V0 >> 4);
            c.T3 = a.ReadU32(c.SP + 136u);
            long _mult_0745 = (long) (int) c.V0 * (long) (int) c.T2;
            c.LO = (uint) _mult_0745;
            c.HI = (uint) (_mult_0745 >> 32);
        } else {
            c.A0 = (uint)(short) a.ReadU16(c.S1 + 130u);
            c.RA = 2149364308u;
            SoTN_main.rcos(c, m);
            c.T2 = a.ReadU32(c.SP + 88u);
            c.V0 = (uint)((int)c.V0 >> 4);
            long _mult_0768 = (long) (int) c.V0 * (long) (int) c.T2;
            c.LO = (uint) _mult_0768;
            c.HI = (uint) (_mult_0768 >> 32);
            c.T3 = a.ReadU32(c.SP + 144u);
        }
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = c.T3 + c.V0;
        a.WriteU16(c.S0 + 44u, (ushort) c.V0);
        a.WriteU16(c.S0 + 32u, (ushort) c.V0);
        c.A0 = (uint)(short) a.ReadU16(c.S1 + 130u);
        c.RA = 2149364356u;
        SoTN_main.rsin(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.T2 = a.ReadU32(c.SP + 96u);
        c.T3 = a.ReadU16(c.SP + 40u);
        long _mult_0795 = (long) (int) c.V0 * (long) (int) c.T2;
        c.LO = (uint) _mult_0795;
        c.HI = (uint) (_mult_0795 >> 32);
        // The rsin product with SP+96, shifted down 8, is subtracted from SP+72 plus half of
        // SP+40. Example: rsin returning 4096 gives 256 × 6 = 1536, which shifts to 6.
        c.V0 = c.T3 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = c.V0 >> 31;
        c.V1 = c.V1 + c.V0;
        c.V1 = (uint)((int)c.V1 >> 1);
        c.T2 = 1u;
        // Bytes 37 and 49 get 1 plus half of SP+40, and bytes 36 and 48 get the SP+160 byte. The
        // path then jumps to the draw call.
        c.T3 = a.ReadU8(c.SP + 160u);
        c.V0 = c.T2 + c.V1;
        a.WriteU8(c.S0 + 49u, (byte) c.V0);
        a.WriteU8(c.S0 + 37u, (byte) c.V0);
        a.WriteU8(c.S0 + 48u, (byte) c.T3);
        a.WriteU8(c.S0 + 36u, (byte) c.T3);
        c.T2 = a.ReadU16(c.SP + 72u);
        c.V1 = c.T2 + c.V1;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.V1 = c.V1 - c.V0;
        a.WriteU16(c.S0 + 46u, (ushort) c.V1);
        a.WriteU16(c.S0 + 34u, (ushort) c.V1);
        goto L628_80111acc;
        // Strip path: each record becomes one band. With entity+20 set, the halfwords at 8 and 32
        // get corner - SP+32 + 1 and those at 20 and 44 get corner + 1. With it clear, they get
        // the corner and corner + SP+32.
        L540_80118f10: ;
        c.V0 = a.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u) {
            c.T3 = a.ReadU16(c.SP + 64u);
            c.T2 = a.ReadU16(c.SP + 32u);
            c.V0 = c.T3 - c.T2;
            c.V0 = c.V0 + 1u;
            c.V1 = c.T3 + 1u;
            a.WriteU16(c.S0 + 32u, (ushort) c.V0);
            a.WriteU16(c.S0 + 8u, (ushort) c.V0);
            a.WriteU16(c.S0 + 44u, (ushort) c.V1);
            a.WriteU16(c.S0 + 20u, (ushort) c.V1);
        } else {
            c.T3 = a.ReadU16(c.SP + 64u);
            a.WriteU16(c.S0 + 32u, (ushort) c.T3);
            a.WriteU16(c.S0 + 8u, (ushort) c.T3);
            c.T2 = a.ReadU16(c.SP + 32u);
            c.V0 = c.T3 + c.T2;
            a.WriteU16(c.S0 + 44u, (ushort) c.V0);
            a.WriteU16(c.S0 + 20u, (ushort) c.V0);
        }
        // Parameters 32 and 33 add a sideways offset. rsin of SP+48 is shifted down 7, multiplied
        // by the sign-extended SP+56 and divided by 256 toward zero, then added to halfwords 8 and
        // 20. SP+48 then gains 1536, and the same is done for 32 and 44 with the new angle.
        // Example: rsin 2048 gives 16, times 128 is 2048, which gives 8.
        c.T3 = a.ReadU16(c.SP + 104u);
        c.V0 = c.T3 - 32u;
        c.V0 = c.V0 < 2u ? 1u : 0;
        if (c.V0 != 0u) {
            c.T2 = a.ReadU16(c.SP + 48u);
            c.A0 = c.T2 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149364596u;
            SoTN_main.rsin(c, m);
            c.T3 = a.ReadU16(c.SP + 56u);
            c.V0 = (uint)((int)c.V0 >> 7);
            c.V1 = c.T3 << 16;
            c.S2 = (uint)((int)c.V1 >> 16);
            long _mult_08fb = (long) (int) c.V0 * (long) (int) c.S2;
            c.LO = (uint) _mult_08fb;
            c.HI = (uint) (_mult_08fb >> 32);
            c.V1 = c.LO;
            if ((int)c.V1 < 0) {
                c.V1 = c.V1 + 255u;
            }
            c.T2 = a.ReadU16(c.SP + 48u);
            c.V1 = (uint)((int)c.V1 >> 8);
            // SP+48 is stored back after each step of 1536, so each later record starts from an
            // angle 3072 further on than the one before it.
            c.A0 = c.T2 + 1536u;
            a.WriteU16(c.SP + 48u, (ushort) c.A0);
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = a.ReadU16(c.S0 + 8u);
            c.A1 = a.ReadU16(c.S0 + 20u);
            c.V0 = c.V1 + c.V0;
            c.V1 = c.V1 + c.A1;
            a.WriteU16(c.S0 + 8u, (ushort) c.V0);
            a.WriteU16(c.S0 + 20u, (ushort) c.V1);
            c.RA = 2149364684u;
            SoTN_main.rsin(c, m);
            c.V0 = (uint)((int)c.V0 >> 7);
            long _mult_096c = (long) (int) c.V0 * (long) (int) c.S2;
            c.LO = (uint) _mult_096c;
            c.HI = (uint) (_mult_096c >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 255u;
            }
            c.V0 = (uint)((int)c.V0 >> 8);
            c.V1 = a.ReadU16(c.S0 + 32u);
            c.A0 = a.ReadU16(c.S0 + 44u);
            c.V1 = c.V0 + c.V1;
            c.V0 = c.V0 + c.A0;
            a.WriteU16(c.S0 + 32u, (ushort) c.V1);
            a.WriteU16(c.S0 + 44u, (ushort) c.V0);
        }
        // The band's +10/+22 and +34/+46 halfwords split SP+40 into eighths: SP+72 + SP+40 × i / 8
        // and SP+72 + SP+40 × (i+1) / 8. Example: SP+40 = 64 and i = 3 give offsets 24 and 32.
        c.T3 = a.ReadU16(c.SP + 40u);
        c.T2 = a.ReadU32(c.SP + 80u);
        c.A0 = c.T3;
        long _mult_098e = (long) (int) c.A0 * (long) (int) c.T2;
        c.LO = (uint) _mult_098e;
        c.HI = (uint) (_mult_098e >> 32);
        c.V1 = c.LO;
        // Adding 7 to a negative product makes the shift by 3 divide by 8 toward zero. LO is
        // refilled with the (i+1) product before the first result is stored.
        if ((int)c.V1 < 0) {
            c.V1 = c.V1 + 7u;
        }
        c.T3 = a.ReadU32(c.SP + 80u);
        c.V0 = c.T3 + 1u;
        long _mult_099c = (long) (int) c.A0 * (long) (int) c.V0;
        c.LO = (uint) _mult_099c;
        c.HI = (uint) (_mult_099c >> 32);
        c.T2 = a.ReadU16(c.SP + 72u);
        c.V0 = (uint)((int)c.V1 >> 3);
        c.V0 = c.T2 + c.V0;
        a.WriteU16(c.S0 + 22u, (ushort) c.V0);
        a.WriteU16(c.S0 + 10u, (ushort) c.V0);
        c.V0 = c.LO;
        if ((int)c.V0 < 0) {
            c.V0 = c.V0 + 7u;
        }
        c.T3 = a.ReadU16(c.SP + 72u);
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 = c.T3 + c.V0;
        a.WriteU16(c.S0 + 46u, (ushort) c.V0);
        a.WriteU16(c.S0 + 34u, (ushort) c.V0);
        // With entity+20 set, bytes 24 and 48 get 3 and bytes 12 and 36 get the SP+24 byte minus
        // 1. With it clear, bytes 12 and 36 get 4 and bytes 24 and 48 get the SP+24 byte.
        c.V0 = a.ReadU16(c.S1 + 20u);
        if (c.V0 == 0u) {
            c.T3 = 4u;
        } else {
            c.T3 = 4u;
            c.T2 = a.ReadU8(c.SP + 24u);
            c.V1 = c.T3 - 1u;
            a.WriteU8(c.S0 + 48u, (byte) c.V1);
            a.WriteU8(c.S0 + 24u, (byte) c.V1);
            c.V0 = c.T2 - 1u;
            a.WriteU8(c.S0 + 36u, (byte) c.V0);
            a.WriteU8(c.S0 + 12u, (byte) c.V0);
            goto L567_80118ae4;
        }
        c.T2 = 4u;
        c.T3 = 4u;
        a.WriteU8(c.S0 + 36u, (byte) c.T2);
        a.WriteU8(c.S0 + 12u, (byte) c.T3);
        c.T2 = a.ReadU8(c.SP + 24u);
        a.WriteU8(c.S0 + 48u, (byte) c.T2);
        a.WriteU8(c.S0 + 24u, (byte) c.T2);
        // Bytes 13 and 25 get 1 + SP+40 × i / 8, and bytes 37 and 49 get 1 + SP+40 × (i+1) / 8,
        // with the same rounding toward zero.
        L567_80118ae4: ;
        c.T3 = a.ReadU16(c.SP + 40u);
        c.T2 = a.ReadU32(c.SP + 80u);
        c.A0 = c.T3;
        long _mult_09c4 = (long) (int) c.A0 * (long) (int) c.T2;
        c.LO = (uint) _mult_09c4;
        c.HI = (uint) (_mult_09c4 >> 32);
        c.V1 = c.LO;
        if ((int)c.V1 >= 0) {
            c.T2 = 1u;
        } else {
            c.T2 = 1u;
            c.V1 = c.V1 + 7u;
        }
        c.T3 = a.ReadU32(c.SP + 80u);
        c.V0 = c.T3 + 1u;
        long _mult_09d0 = (long) (int) c.A0 * (long) (int) c.V0;
        c.LO = (uint) _mult_09d0;
        c.HI = (uint) (_mult_09d0 >> 32);
        c.V0 = (uint)((int)c.V1 >> 3);
        c.V0 = c.T2 + c.V0;
        a.WriteU8(c.S0 + 25u, (byte) c.V0);
        a.WriteU8(c.S0 + 13u, (byte) c.V0);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0) {
            c.T3 = 1u;
        } else {
            c.T3 = 1u;
            c.V0 = c.V0 + 7u;
        }
        c.V0 = (uint)((int)c.V0 >> 3);
        c.V0 = c.T3 + c.V0;
        a.WriteU8(c.S0 + 49u, (byte) c.V0);
        a.WriteU8(c.S0 + 37u, (byte) c.V0);
        // Draw call for the current record. A0 and A1 are the sign-extended entity+2 and entity+6,
        // A2 is the entity, A3 is the entity+25 byte, and the stack slots at SP+16 and SP+20 carry
        // the record pointer and entity+20. The routine's address is read again from offset -14352
        // from 2147745792 before each call.
        L628_80111acc: ;
        c.A0 = (uint)(short) a.ReadU16(c.S1 + 2u);
        c.A1 = (uint)(short) a.ReadU16(c.S1 + 6u);
        c.A3 = a.ReadU8(c.S1 + 25u);
        a.WriteU32(c.SP + 16u, c.S0);
        c.V0 = a.ReadU16(c.S1 + 20u);
        a.WriteU32(c.SP + 20u, c.V0);
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14352u);
        c.A2 = c.S1;
        c.RA = 2149365064u;
        Dispatcher.Call(c, m, c.V0);
        // Parameters 32 and 33 skip the shading below and go straight to the next record.
        c.T2 = a.ReadU16(c.SP + 104u);
        c.V0 = c.T2 - 32u;
        c.V0 = c.V0 < 2u ? 1u : 0;
        if (c.V0 != 0u) {
            c.V0 = c.T2 & 64u;
        } else {
            c.V0 = c.T2 & 64u;
            // Other parameters read the row. Halfwords +0, +4 and +2 (kept at SP+120) are slot
            // offsets, and halfwords +8, +12 and +10 (kept at SP+128) are divisors, sign-extended
            // into FP, S7 and S6.
            c.T3 = a.ReadU32(c.SP + 112u);
            c.T2 = a.ReadU16(c.T3 + 2u);
            c.V1 = a.ReadU16(c.T3);
            c.S3 = a.ReadU16(c.T3 + 4u);
            a.WriteU16(c.SP + 120u, (ushort) c.T2);
            c.S2 = a.ReadU16(c.T3 + 8u);
            c.S6 = a.ReadU16(c.T3 + 12u);
            c.T3 = a.ReadU16(c.T3 + 10u);
            // With bit 6 set, only the first two byte triples are shaded, the last two are zeroed,
            // and the record's phase slot is advanced. Without it, all four triples are shaded.
            if (c.V0 == 0u) {
                a.WriteU16(c.SP + 128u, (ushort) c.T3);
            } else {
                a.WriteU16(c.SP + 128u, (ushort) c.T3);
                // Each shade value reads phase slot (i + offset) mod 8, with the remainder taken
                // as v - ((v, plus 7 if negative) >> 3) × 8. Example: record 6 with offset 3 gives
                // 9 - 8 = 1, so the halfword in slot 1 of the table at 6380 is read.
                c.V0 = c.V1 << 16;
                c.T2 = a.ReadU32(c.SP + 80u);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S5 = c.T2 + c.V0;
                if ((int)c.S5 >= 0) {
                    c.V0 = c.S5;
                } else {
                    c.V0 = c.S5;
                    c.V0 = c.S5 + 7u;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V0 << 3;
                c.V0 = c.S5 - c.V0;
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = (uint)(short) a.ReadU16(c.At + 6380u);
                c.RA = 2149365196u;
                SoTN_main.rsin(c, m);
                // The slot value goes through rsin, is raised by 4096 and shifted down 6, then
                // multiplied by the signed entity+144 and divided by the row divisor. Only the low
                // byte is stored. Example: rsin 0 gives 64, times 256 is 16384, and over a divisor
                // of 128 that gives 128.
                c.V0 = c.V0 + 4096u;
                c.V1 = (uint)(short) a.ReadU16(c.S1 + 144u);
                c.V0 = (uint)((int)c.V0 >> 6);
                long _mult_0d6f = (long) (int) c.V0 * (long) (int) c.V1;
                c.LO = (uint) _mult_0d6f;
                c.HI = (uint) (_mult_0d6f >> 32);
                c.V1 = c.LO;
                c.V0 = c.S2 << 16;
                c.FP = (uint)((int)c.V0 >> 16);
                // The quotient is computed only for a nonzero divisor. The -2147483648 / -1 case
                // gets a quotient of -2147483648 and a remainder of 0, because C# would throw an
                // overflow exception on it. Bios.Break is then invoked for a zero divisor and for
                // that overflow case.
                if (c.FP != 0u) {
                    if (c.V1 == 2147483648u && c.FP == 4294967295u) {
                        c.LO = 2147483648u;
                        c.HI = 0u;
                    } else {
                        c.LO = (uint)((int)c.V1 / (int)c.FP);
                        c.HI = (uint)((int)c.V1 % (int)c.FP);
                    }
                }
                if (c.FP == 0u) {
                    Bios.Break(c, m);
                }
                c.At = 4294967295u;
                if (c.FP != c.At) {
                    c.At = 2147483648u;
                } else {
                    c.At = 2147483648u;
                    if (c.V1 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                // Byte 4 takes the first quotient. The +4 offset plus the record number then feeds
                // byte 5 through the +12 divisor, and the +2 offset feeds byte 6 through the +10
                // divisor.
                c.V1 = c.LO;
                c.S4 = 2149056512u;
                c.S4 = c.S4 + 6380u;
                c.T3 = a.ReadU32(c.SP + 80u);
                c.V0 = c.S3 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S3 = c.T3 + c.V0;
                c.V0 = c.S3;
                if ((int)c.S3 >= 0) {
                    a.WriteU8(c.S0 + 4u, (byte) c.V1);
                } else {
                    a.WriteU8(c.S0 + 4u, (byte) c.V1);
                    c.V0 = c.S3 + 7u;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V0 << 3;
                c.V0 = c.S3 - c.V0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S4;
                c.A0 = (uint)(short) a.ReadU16(c.V0);
                c.RA = 2149365340u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096u;
                c.V1 = (uint)(short) a.ReadU16(c.S1 + 144u);
                c.V0 = (uint)((int)c.V0 >> 6);
                long _mult_0d99 = (long) (int) c.V0 * (long) (int) c.V1;
                c.LO = (uint) _mult_0d99;
                c.HI = (uint) (_mult_0d99 >> 32);
                c.V1 = c.LO;
                c.V0 = c.S6 << 16;
                c.S7 = (uint)((int)c.V0 >> 16);
                if (c.S7 != 0u) {
                    if (c.V1 == 2147483648u && c.S7 == 4294967295u) {
                        c.LO = 2147483648u;
                        c.HI = 0u;
                    } else {
                        c.LO = (uint)((int)c.V1 / (int)c.S7);
                        c.HI = (uint)((int)c.V1 % (int)c.S7);
                    }
                }
                if (c.S7 == 0u) {
                    Bios.Break(c, m);
                }
                c.At = 4294967295u;
                if (c.S7 != c.At) {
                    c.At = 2147483648u;
                } else {
                    c.At = 2147483648u;
                    if (c.V1 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.V1 = c.LO;
                c.T2 = a.ReadU16(c.SP + 120u);
                c.T3 = a.ReadU32(c.SP + 80u);
                c.V0 = c.T2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.S2 = c.T3 + c.V0;
                c.V0 = c.S2;
                if ((int)c.S2 >= 0) {
                    a.WriteU8(c.S0 + 5u, (byte) c.V1);
                } else {
                    a.WriteU8(c.S0 + 5u, (byte) c.V1);
                    c.V0 = c.S2 + 7u;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V0 << 3;
                c.V0 = c.S2 - c.V0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S4;
                c.A0 = (uint)(short) a.ReadU16(c.V0);
                c.RA = 2149365480u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096u;
                c.V1 = (uint)(short) a.ReadU16(c.S1 + 144u);
                c.V0 = (uint)((int)c.V0 >> 6);
                long _mult_0dd1 = (long) (int) c.V0 * (long) (int) c.V1;
                c.LO = (uint) _mult_0dd1;
                c.HI = (uint) (_mult_0dd1 >> 32);
                c.T2 = a.ReadU16(c.SP + 128u);
                c.V1 = c.LO;
                c.V0 = c.T2 << 16;
                c.S6 = (uint)((int)c.V0 >> 16);
                if (c.S6 != 0u) {
                    if (c.V1 == 2147483648u && c.S6 == 4294967295u) {
                        c.LO = 2147483648u;
                        c.HI = 0u;
                    } else {
                        c.LO = (uint)((int)c.V1 / (int)c.S6);
                        c.HI = (uint)((int)c.V1 % (int)c.S6);
                    }
                }
                if (c.S6 == 0u) {
                    Bios.Break(c, m);
                }
                c.At = 4294967295u;
                if (c.S6 != c.At) {
                    c.At = 2147483648u;
                } else {
                    c.At = 2147483648u;
                    if (c.V1 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.V1 = c.LO;
                // Bytes 16, 17 and 18 repeat the three channels one slot further on (index + 1),
                // with the same divisors in the same order.
                c.A0 = c.S5 + 1u;
                c.V0 = c.A0;
                if ((int)c.A0 >= 0) {
                    a.WriteU8(c.S0 + 6u, (byte) c.V1);
                } else {
                    a.WriteU8(c.S0 + 6u, (byte) c.V1);
                    c.V0 = c.S5 + 8u;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V0 << 3;
                c.V0 = c.A0 - c.V0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S4;
                c.A0 = (uint)(short) a.ReadU16(c.V0);
                c.RA = 2149365608u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096u;
                c.V1 = (uint)(short) a.ReadU16(c.S1 + 144u);
                c.V0 = (uint)((int)c.V0 >> 6);
                long _mult_0e06 = (long) (int) c.V0 * (long) (int) c.V1;
                c.LO = (uint) _mult_0e06;
                c.HI = (uint) (_mult_0e06 >> 32);
                c.V0 = c.LO;
                if (c.FP != 0u) {
                    if (c.V0 == 2147483648u && c.FP == 4294967295u) {
                        c.LO = 2147483648u;
                        c.HI = 0u;
                    } else {
                        c.LO = (uint)((int)c.V0 / (int)c.FP);
                        c.HI = (uint)((int)c.V0 % (int)c.FP);
                    }
                }
                if (c.FP == 0u) {
                    Bios.Break(c, m);
                }
                c.At = 4294967295u;
                if (c.FP != c.At) {
                    c.At = 2147483648u;
                } else {
                    c.At = 2147483648u;
                    if (c.V0 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.V0 = c.LO;
                c.V1 = c.S3 + 1u;
                c.A0 = c.V1;
                if ((int)c.V1 >= 0) {
                    a.WriteU8(c.S0 + 16u, (byte) c.V0);
                } else {
                    a.WriteU8(c.S0 + 16u, (byte) c.V0);
                    c.A0 = c.S3 + 8u;
                }
                c.V0 = (uint)((int)c.A0 >> 3);
                c.V0 = c.V0 << 3;
                c.V0 = c.V1 - c.V0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S4;
                c.A0 = (uint)(short) a.ReadU16(c.V0);
                c.RA = 2149365732u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096u;
                c.V1 = (uint)(short) a.ReadU16(c.S1 + 144u);
                c.V0 = (uint)((int)c.V0 >> 6);
                long _mult_0e3b = (long) (int) c.V0 * (long) (int) c.V1;
                c.LO = (uint) _mult_0e3b;
                c.HI = (uint) (_mult_0e3b >> 32);
                c.V0 = c.LO;
                if (c.S7 != 0u) {
                    if (c.V0 == 2147483648u && c.S7 == 4294967295u) {
                        c.LO = 2147483648u;
                        c.HI = 0u;
                    } else {
                        c.LO = (uint)((int)c.V0 / (int)c.S7);
                        c.HI = (uint)((int)c.V0 % (int)c.S7);
                    }
                }
                if (c.S7 == 0u) {
                    Bios.Break(c, m);
                }
                c.At = 4294967295u;
                if (c.S7 != c.At) {
                    c.At = 2147483648u;
                } else {
                    c.At = 2147483648u;
                    if (c.V0 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.V0 = c.LO;
                c.V1 = c.S2 + 1u;
                c.A0 = c.V1;
                if ((int)c.V1 >= 0) {
                    a.WriteU8(c.S0 + 17u, (byte) c.V0);
                } else {
                    a.WriteU8(c.S0 + 17u, (byte) c.V0);
                    c.A0 = c.S2 + 8u;
                }
                c.V0 = (uint)((int)c.A0 >> 3);
                c.V0 = c.V0 << 3;
                c.V0 = c.V1 - c.V0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S4;
                c.A0 = (uint)(short) a.ReadU16(c.V0);
                c.RA = 2149365856u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096u;
                c.V1 = (uint)(short) a.ReadU16(c.S1 + 144u);
                c.V0 = (uint)((int)c.V0 >> 6);
                long _mult_0e71 = (long) (int) c.V0 * (long) (int) c.V1;
                c.LO = (uint) _mult_0e71;
                c.HI = (uint) (_mult_0e71 >> 32);
                c.V1 = c.LO;
                if (c.S6 != 0u) {
                    if (c.V1 == 2147483648u && c.S6 == 4294967295u) {
                        c.LO = 2147483648u;
                        c.HI = 0u;
                    } else {
                        c.LO = (uint)((int)c.V1 / (int)c.S6);
                        c.HI = (uint)((int)c.V1 % (int)c.S6);
                    }
                }
                if (c.S6 == 0u) {
                    Bios.Break(c, m);
                }
                c.At = 4294967295u;
                if (c.S6 != c.At) {
                    c.At = 2147483648u;
                } else {
                    c.At = 2147483648u;
                    if (c.V1 == c.At) {
                        Bios.Break(c, m);
                    }
                }
                c.V1 = c.LO;
                // The third and fourth byte triples are cleared on this path.
                a.WriteU8(c.S0 + 42u, (byte)0);
                a.WriteU8(c.S0 + 41u, (byte)0);
                a.WriteU8(c.S0 + 40u, (byte)0);
                a.WriteU8(c.S0 + 30u, (byte)0);
                a.WriteU8(c.S0 + 29u, (byte)0);
                a.WriteU8(c.S0 + 28u, (byte)0);
                a.WriteU8(c.S0 + 18u, (byte) c.V1);
                c.T3 = a.ReadU32(c.SP + 80u);
                // The phase slot of the current record is advanced by the signed entity+138 at the
                // shared tail below.
                c.V0 = (uint)(short) a.ReadU16(c.S1 + 138u);
                c.A0 = c.T3 << 2;
                c.A0 = c.A0 + c.S4;
                goto shim_80114344_80114344_8;
            }
            // Without bit 6, the same three channels are computed twice: from slot i + offset for
            // the triples at 4–6 and 16–18, and from the next slot for the triples at 28–30 and
            // 40–42.
            c.V0 = c.V1 << 16;
            c.T2 = a.ReadU32(c.SP + 80u);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S4 = c.T2 + c.V0;
            if ((int)c.S4 >= 0) {
                c.V0 = c.S4;
            } else {
                c.V0 = c.S4;
                c.V0 = c.S4 + 7u;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 << 3;
            c.V0 = c.S4 - c.V0;
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = (uint)(short) a.ReadU16(c.At + 6380u);
            c.RA = 2149366040u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096u;
            c.V1 = (uint)(short) a.ReadU16(c.S1 + 144u);
            c.V0 = (uint)((int)c.V0 >> 6);
            long _mult_0f10 = (long) (int) c.V0 * (long) (int) c.V1;
            c.LO = (uint) _mult_0f10;
            c.HI = (uint) (_mult_0f10 >> 32);
            c.V1 = c.LO;
            c.V0 = c.S2 << 16;
            c.FP = (uint)((int)c.V0 >> 16);
            if (c.FP != 0u) {
                if (c.V1 == 2147483648u && c.FP == 4294967295u) {
                    c.LO = 2147483648u;
                    c.HI = 0u;
                } else {
                    c.LO = (uint)((int)c.V1 / (int)c.FP);
                    c.HI = (uint)((int)c.V1 % (int)c.FP);
                }
            }
            if (c.FP == 0u) {
                Bios.Break(c, m);
            }
            c.At = 4294967295u;
            if (c.FP != c.At) {
                c.At = 2147483648u;
            } else {
                c.At = 2147483648u;
                if (c.V1 == c.At) {
                    Bios.Break(c, m);
                }
            }
            c.V1 = c.LO;
            c.T3 = a.ReadU32(c.SP + 80u);
            c.V0 = c.S3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S5 = c.T3 + c.V0;
            c.V0 = c.S5;
            c.S3 = 2149056512u;
            c.S3 = c.S3 + 6380u;
            a.WriteU8(c.S0 + 16u, (byte) c.V1);
            if ((int)c.S5 >= 0) {
                a.WriteU8(c.S0 + 4u, (byte) c.V1);
            } else {
                a.WriteU8(c.S0 + 4u, (byte) c.V1);
                c.V0 = c.S5 + 7u;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 << 3;
            c.V0 = c.S5 - c.V0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.A0 = (uint)(short) a.ReadU16(c.V0);
            c.RA = 2149366188u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096u;
            c.V1 = (uint)(short) a.ReadU16(c.S1 + 144u);
            c.V0 = (uint)((int)c.V0 >> 6);
            long _mult_0f45 = (long) (int) c.V0 * (long) (int) c.V1;
            c.LO = (uint) _mult_0f45;
            c.HI = (uint) (_mult_0f45 >> 32);
            c.V1 = c.LO;
            c.V0 = c.S6 << 16;
            c.S7 = (uint)((int)c.V0 >> 16);
            if (c.S7 != 0u) {
                if (c.V1 == 2147483648u && c.S7 == 4294967295u) {
                    c.LO = 2147483648u;
                    c.HI = 0u;
                } else {
                    c.LO = (uint)((int)c.V1 / (int)c.S7);
                    c.HI = (uint)((int)c.V1 % (int)c.S7);
                }
            }
            if (c.S7 == 0u) {
                Bios.Break(c, m);
            }
            c.At = 4294967295u;
            if (c.S7 != c.At) {
                c.At = 2147483648u;
            } else {
                c.At = 2147483648u;
                if (c.V1 == c.At) {
                    Bios.Break(c, m);
                }
            }
            c.V1 = c.LO;
            c.T2 = a.ReadU16(c.SP + 120u);
            c.T3 = a.ReadU32(c.SP + 80u);
            c.V0 = c.T2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.S2 = c.T3 + c.V0;
            c.V0 = c.S2;
            a.WriteU8(c.S0 + 17u, (byte) c.V1);
            if ((int)c.S2 >= 0) {
                a.WriteU8(c.S0 + 5u, (byte) c.V1);
            } else {
                a.WriteU8(c.S0 + 5u, (byte) c.V1);
                c.V0 = c.S2 + 7u;
            }
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 << 3;
            c.V0 = c.S2 - c.V0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.A0 = (uint)(short) a.ReadU16(c.V0);
            c.RA = 2149366332u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096u;
            c.V1 = (uint)(short) a.ReadU16(c.S1 + 144u);
            c.V0 = (uint)((int)c.V0 >> 6);
            long _mult_0f8d = (long) (int) c.V0 * (long) (int) c.V1;
            c.LO = (uint) _mult_0f8d;
            c.HI = (uint) (_mult_0f8d >> 32);
            c.T2 = a.ReadU16(c.SP + 128u);
            c.V0 = c.LO;
            c.V1 = c.T2 << 16;
            c.S6 = (uint)((int)c.V1 >> 16);
            if (c.S6 != 0u) {
                if (c.V0 == 2147483648u && c.S6 == 4294967295u) {
                    c.LO = 2147483648u;
                    c.HI = 0u;
                } else {
                    c.LO = (uint)((int)c.V0 / (int)c.S6);
                    c.HI = (uint)((int)c.V0 % (int)c.S6);
                }
            }
            if (c.S6 == 0u) {
                Bios.Break(c, m);
            }
            c.At = 4294967295u;
            if (c.S6 != c.At) {
                c.At = 2147483648u;
            } else {
                c.At = 2147483648u;
                if (c.V0 == c.At) {
                    Bios.Break(c, m);
                }
            }
            c.V0 = c.LO;
            c.V1 = c.S4 + 1u;
            c.A0 = c.V1;
            a.WriteU8(c.S0 + 18u, (byte) c.V0);
            if ((int)c.V1 >= 0) {
                a.WriteU8(c.S0 + 6u, (byte) c.V0);
            } else {
                a.WriteU8(c.S0 + 6u, (byte) c.V0);
                c.A0 = c.S4 + 8u;
            }
            c.V0 = (uint)((int)c.A0 >> 3);
            c.V0 = c.V0 << 3;
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.A0 = (uint)(short) a.ReadU16(c.V0);
            c.RA = 2149366464u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096u;
            c.V1 = (uint)(short) a.ReadU16(c.S1 + 144u);
            c.V0 = (uint)((int)c.V0 >> 6);
            long _mult_0fd9 = (long) (int) c.V0 * (long) (int) c.V1;
            c.LO = (uint) _mult_0fd9;
            c.HI = (uint) (_mult_0fd9 >> 32);
            c.V0 = c.LO;
            if (c.FP != 0u) {
                if (c.V0 == 2147483648u && c.FP == 4294967295u) {
                    c.LO = 2147483648u;
                    c.HI = 0u;
                } else {
                    c.LO = (uint)((int)c.V0 / (int)c.FP);
                    c.HI = (uint)((int)c.V0 % (int)c.FP);
                }
            }
            if (c.FP == 0u) {
                Bios.Break(c, m);
            }
            c.At = 4294967295u;
            if (c.FP != c.At) {
                c.At = 2147483648u;
            } else {
                c.At = 2147483648u;
                if (c.V0 == c.At) {
                    Bios.Break(c, m);
                }
            }
            c.V0 = c.LO;
            c.V1 = c.S5 + 1u;
            c.A0 = c.V1;
            a.WriteU8(c.S0 + 40u, (byte) c.V0);
            if ((int)c.V1 >= 0) {
                a.WriteU8(c.S0 + 28u, (byte) c.V0);
            } else {
                a.WriteU8(c.S0 + 28u, (byte) c.V0);
                c.A0 = c.S5 + 8u;
            }
            c.V0 = (uint)((int)c.A0 >> 3);
            c.V0 = c.V0 << 3;
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.A0 = (uint)(short) a.ReadU16(c.V0);
            c.RA = 2149366592u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096u;
            c.V1 = (uint)(short) a.ReadU16(c.S1 + 144u);
            c.V0 = (uint)((int)c.V0 >> 6);
            long _mult_1025 = (long) (int) c.V0 * (long) (int) c.V1;
            c.LO = (uint) _mult_1025;
            c.HI = (uint) (_mult_1025 >> 32);
            c.V0 = c.LO;
            if (c.S7 != 0u) {
                if (c.V0 == 2147483648u && c.S7 == 4294967295u) {
                    c.LO = 2147483648u;
                    c.HI = 0u;
                } else {
                    c.LO = (uint)((int)c.V0 / (int)c.S7);
                    c.HI = (uint)((int)c.V0 % (int)c.S7);
                }
            }
            if (c.S7 == 0u) {
                Bios.Break(c, m);
            }
            c.At = 4294967295u;
            if (c.S7 != c.At) {
                c.At = 2147483648u;
            } else {
                c.At = 2147483648u;
                if (c.V0 == c.At) {
                    Bios.Break(c, m);
                }
            }
            c.V0 = c.LO;
            c.V1 = c.S2 + 1u;
            c.A0 = c.V1;
            a.WriteU8(c.S0 + 41u, (byte) c.V0);
            if ((int)c.V1 >= 0) {
                a.WriteU8(c.S0 + 29u, (byte) c.V0);
            } else {
                a.WriteU8(c.S0 + 29u, (byte) c.V0);
                c.A0 = c.S2 + 8u;
            }
            c.V0 = (uint)((int)c.A0 >> 3);
            c.V0 = c.V0 << 3;
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.A0 = (uint)(short) a.ReadU16(c.V0);
            c.RA = 2149366720u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 + 4096u;
            c.V1 = (uint)(short) a.ReadU16(c.S1 + 144u);
            c.V0 = (uint)((int)c.V0 >> 6);
            long _mult_1061 = (long) (int) c.V0 * (long) (int) c.V1;
            c.LO = (uint) _mult_1061;
            c.HI = (uint) (_mult_1061 >> 32);
            c.V0 = c.LO;
            if (c.S6 != 0u) {
                if (c.V0 == 2147483648u && c.S6 == 4294967295u) {
                    c.LO = 2147483648u;
                    c.HI = 0u;
                } else {
                    c.LO = (uint)((int)c.V0 / (int)c.S6);
                    c.HI = (uint)((int)c.V0 % (int)c.S6);
                }
            }
            if (c.S6 == 0u) {
                Bios.Break(c, m);
            }
            c.At = 4294967295u;
            if (c.S6 != c.At) {
                c.At = 2147483648u;
            } else {
                c.At = 2147483648u;
                if (c.V0 == c.At) {
                    Bios.Break(c, m);
                }
            }
            c.V0 = c.LO;
            a.WriteU8(c.S0 + 42u, (byte) c.V0);
            a.WriteU8(c.S0 + 30u, (byte) c.V0);
            c.T3 = a.ReadU32(c.SP + 80u);
            c.V0 = (uint)(short) a.ReadU16(c.S1 + 138u);
            c.A0 = c.T3 << 2;
            c.A0 = c.A0 + c.S3;
            // Adds the signed entity+138 to the 32-bit phase slot of record i (table at 6380,
            // entry i × 4), so on this path every record's slot moves by the same amount per call.
            shim_80114344_80114344_8: ;
            c.V1 = a.ReadU32(c.A0);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.A0, c.V0);
        }
        // Follows the pointer at offset 0 to the next record and repeats until eight records have
        // been processed.
        c.T2 = a.ReadU32(c.SP + 80u);
        c.S0 = a.ReadU32(c.S0);
        c.T2 = c.T2 + 1u;
        c.V0 = (int)c.T2 < 8 ? 1u : 0;
        if (c.V0 != 0u) {
            a.WriteU32(c.SP + 80u, c.T2);
            goto L233_80118cd4;
        }
        a.WriteU32(c.SP + 80u, c.T2);
        // After the loop, func_us_801C4954 is called with 1 and 1. Parameters whose low six bits
        // are 0 or 7 also get func_us_801C4A30 with 1 and 10.
        c.A0 = 1u;
        c.A1 = 1u;
        c.RA = 2149366872u;
        func_us_801C4954(c, m);
        c.T3 = a.ReadU16(c.SP + 104u);
        c.V1 = c.T3 & 63u;
        if (c.V1 == 0u) {
            c.A0 = 1u;
        } else {
            c.A0 = 1u;
            c.V0 = 7u;
            if (c.V1 != c.V0) {
                goto L203_801187c4;
            }
        }
        c.A1 = 10u;
        c.RA = 2149366912u;
        func_us_801C4A30(c, m);
        // Common epilogue: restores RA, FP and S0–S7 from the slots saved on entry and releases
        // the 224-byte frame.
        L203_801187c4: ;
        c.RA = a.ReadU32(c.SP + 220u);
        c.FP = a.ReadU32(c.SP + 216u);
        c.S7 = a.ReadU32(c.SP + 212u);
        c.S6 = a.ReadU32(c.SP + 208u);
        c.S5 = a.ReadU32(c.SP + 204u);
        c.S4 = a.ReadU32(c.SP + 200u);
        c.S3 = a.ReadU32(c.SP + 196u);
        c.S2 = a.ReadU32(c.SP + 192u);
        c.S1 = a.ReadU32(c.SP + 188u);
        c.S0 = a.ReadU32(c.SP + 184u);
        c.SP = c.SP + 224u;
        return;
        // Intensity presets reached from the step or record tables. Entity+144 is set to 128, 192
        // or 256, and entity+26/+28 get the shared halfwords at 25330 and 25332. The L1046 variant
        // uses 128 and adds 96 to both copied halfwords.
        L972_80118d90: ;
        c.V0 = 128u;
        a.WriteU16(c.S1 + 144u, (ushort) c.V0);
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 25330u);
        a.WriteU16(c.S1 + 26u, (ushort) c.V0);
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 25332u);
        a.WriteU16(c.S1 + 28u, (ushort) c.V0);
        goto L38_80118b40;
        L986_80118db0: ;
        c.V0 = 192u;
        a.WriteU16(c.S1 + 144u, (ushort) c.V0);
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 25330u);
        a.WriteU16(c.S1 + 26u, (ushort) c.V0);
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 25332u);
        a.WriteU16(c.S1 + 28u, (ushort) c.V0);
        goto L38_80118b40;
        L1008_80118dd0: ;
        c.V0 = 256u;
        a.WriteU16(c.S1 + 144u, (ushort) c.V0);
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 25330u);
        a.WriteU16(c.S1 + 26u, (ushort) c.V0);
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 25332u);
        a.WriteU16(c.S1 + 28u, (ushort) c.V0);
        goto L38_80118b40;
        L1046_80118df8: ;
        c.V0 = 128u;
        a.WriteU16(c.S1 + 144u, (ushort) c.V0);
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 25330u);
        c.V0 = c.V0 + 96u;
        a.WriteU16(c.S1 + 26u, (ushort) c.V0);
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 25332u);
        c.V0 = c.V0 + 96u;
        a.WriteU16(c.S1 + 28u, (ushort) c.V0);
        // Copies the shared halfwords at 25338 and 25336 into entity+34 and entity+32, starts the
        // countdown at 8 and advances the step.
        L38_80118b40: ;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU16(c.V0 + 25338u);
        a.WriteU16(c.S1 + 34u, (ushort) c.V0);
        c.V1 = 2147942400u;
        c.V1 = a.ReadU16(c.V1 + 25336u);
        c.V0 = 8u;
        a.WriteU16(c.S1 + 128u, (ushort) c.V0);
        a.WriteU16(c.S1 + 32u, (ushort) c.V1);
        c.V0 = a.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 44u, (ushort) c.V0);
        // S3 moves by S6, subtracted when entity+20 is set and added when it is clear. S6 then
        // becomes S3 + 1, S7 gains the SP+24 halfword, and S5 is S3 plus SP+32.
        c.V0 = a.ReadU16(c.S1 + 20u);
        if (c.V0 != 0u) {
            c.V0 = c.S3 - c.S6;
        } else {
            c.V0 = c.S3 - c.S6;
            c.V0 = c.S3 + c.S6;
        }
        c.S3 = c.V0;
        c.S2 = 0u;
        c.S6 = c.S3 + 1u;
        c.T2 = a.ReadU16(c.SP + 24u);
        c.V1 = a.ReadU32(c.S1 + 100u);
        c.V0 = c.S7 + c.T2;
        c.T2 = a.ReadU16(c.SP + 32u);
        c.S7 = c.V0;
        c.V0 = c.S3 + c.T2;
        c.S5 = c.V0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        // S2 starts at 0 and is incremented once per pass, and the loop exits once it is above 0,
        // so the body runs once, for the first record.
        do {
            Interrupts.Poll(c, m);
            // Writes the record's halfword pairs from S3, S5, S6 and S7 according to entity+20 and
            // sets its byte pairs. It then calls the draw routine the same way the main loop does
            // and shades the record.
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u) {
                c.T2 = a.ReadU16(c.SP + 32u);
                a.WriteU16(c.S0 + 44u, (ushort) c.S6);
                a.WriteU16(c.S0 + 20u, (ushort) c.S6);
                c.V0 = c.S3 - c.T2;
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 32u, (ushort) c.V0);
                a.WriteU16(c.S0 + 8u, (ushort) c.V0);
            } else {
                a.WriteU16(c.S0 + 32u, (ushort) c.S3);
                a.WriteU16(c.S0 + 8u, (ushort) c.S3);
                a.WriteU16(c.S0 + 44u, (ushort) c.S5);
                a.WriteU16(c.S0 + 20u, (ushort) c.S5);
            }
            a.WriteU16(c.S0 + 22u, (ushort) c.S7);
            a.WriteU16(c.S0 + 10u, (ushort) c.S7);
            c.T2 = a.ReadU16(c.SP + 40u);
            c.V0 = c.S7 + c.T2;
            a.WriteU16(c.S0 + 46u, (ushort) c.V0);
            a.WriteU16(c.S0 + 34u, (ushort) c.V0);
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 == 0u) {
                c.V0 = c.FP - 1u;
            } else {
                c.V0 = c.FP - 1u;
                c.T2 = 4u;
                c.V1 = c.T2 - 1u;
                a.WriteU8(c.S0 + 36u, (byte) c.V0);
                a.WriteU8(c.S0 + 12u, (byte) c.V0);
                a.WriteU8(c.S0 + 48u, (byte) c.V1);
                a.WriteU8(c.S0 + 24u, (byte) c.V1);
                goto L299_80118df8;
            }
            c.T2 = 4u;
            a.WriteU8(c.S0 + 36u, (byte) c.T2);
            a.WriteU8(c.S0 + 12u, (byte) c.T2);
            a.WriteU8(c.S0 + 48u, (byte) c.FP);
            a.WriteU8(c.S0 + 24u, (byte) c.FP);
            L299_80118df8: ;
            c.T2 = a.ReadU16(c.SP + 40u);
            c.V0 = c.T2 + 1u;
            c.T2 = 1u;
            a.WriteU8(c.S0 + 25u, (byte) c.T2);
            a.WriteU8(c.S0 + 13u, (byte) c.T2);
            a.WriteU8(c.S0 + 49u, (byte) c.V0);
            a.WriteU8(c.S0 + 37u, (byte) c.V0);
            c.A0 = (uint)(short) a.ReadU16(c.S1 + 2u);
            c.A1 = (uint)(short) a.ReadU16(c.S1 + 6u);
            c.A3 = a.ReadU8(c.S1 + 25u);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU16(c.S1 + 20u);
            a.WriteU32(c.SP + 20u, c.V0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14352u);
            c.A2 = c.S1;
            c.RA = 2149368488u;
            Dispatcher.Call(c, m, c.V0);
            // All four byte triples take the same three values: the signed halfwords at S4, S4+2
            // and S4+4, each multiplied by entity+144 and shifted down 8 after adding 255 to
            // negatives. Example: 128 × 192 = 24576, which gives 96.
            c.V1 = (uint)(short) a.ReadU16(c.S4);
            c.V0 = (uint)(short) a.ReadU16(c.S1 + 144u);
            long _mult_050c = (long) (int) c.V1 * (long) (int) c.V0;
            c.LO = (uint) _mult_050c;
            c.HI = (uint) (_mult_050c >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 255u;
            }
            c.V0 = c.V0 >> 8;
            a.WriteU8(c.S0 + 40u, (byte) c.V0);
            a.WriteU8(c.S0 + 28u, (byte) c.V0);
            a.WriteU8(c.S0 + 16u, (byte) c.V0);
            a.WriteU8(c.S0 + 4u, (byte) c.V0);
            c.V1 = (uint)(short) a.ReadU16(c.S4 + 2u);
            c.V0 = (uint)(short) a.ReadU16(c.S1 + 144u);
            long _mult_052a = (long) (int) c.V1 * (long) (int) c.V0;
            c.LO = (uint) _mult_052a;
            c.HI = (uint) (_mult_052a >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 < 0) {
                c.V0 = c.V0 + 255u;
            }
            c.V0 = c.V0 >> 8;
            a.WriteU8(c.S0 + 41u, (byte) c.V0);
            a.WriteU8(c.S0 + 29u, (byte) c.V0);
            a.WriteU8(c.S0 + 17u, (byte) c.V0);
            a.WriteU8(c.S0 + 5u, (byte) c.V0);
            c.V1 = (uint)(short) a.ReadU16(c.S4 + 4u);
            c.V0 = (uint)(short) a.ReadU16(c.S1 + 144u);
            long _mult_054d = (long) (int) c.V1 * (long) (int) c.V0;
            c.LO = (uint) _mult_054d;
            c.HI = (uint) (_mult_054d >> 32);
            c.V0 = c.LO;
            if ((int)c.V0 >= 0) {
                c.S2 = c.S2 + 1u;
            } else {
                c.S2 = c.S2 + 1u;
                c.V0 = c.V0 + 255u;
            }
            c.V0 = c.V0 >> 8;
            a.WriteU8(c.S0 + 42u, (byte) c.V0);
            a.WriteU8(c.S0 + 30u, (byte) c.V0);
            a.WriteU8(c.S0 + 18u, (byte) c.V0);
            a.WriteU8(c.S0 + 6u, (byte) c.V0);
            // Halfword +38 of the record gets the shared halfword at 25340 plus 2 before moving to
            // the next record.
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 25340u);
            c.V0 = c.V0 + 2u;
            a.WriteU16(c.S0 + 38u, (ushort) c.V0);
            c.S0 = a.ReadU32(c.S0);
            if ((int)c.S2 > 0) {
                break;
            }
            c.A0 = 1u;
        } while (true);
        // func_us_801C4954 is called with 1 and 1. Registers are then reloaded from SP+48 to SP+84
        // and 88 bytes are released before returning.
        c.A0 = 1u;
        c.A1 = 1u;
        c.RA = 2149368684u;
        func_us_801C4954(c, m);
        c.RA = a.ReadU32(c.SP + 84u);
        c.FP = a.ReadU32(c.SP + 80u);
        c.S7 = a.ReadU32(c.SP + 76u);
        c.S6 = a.ReadU32(c.SP + 72u);
        c.S5 = a.ReadU32(c.SP + 68u);
        c.S4 = a.ReadU32(c.SP + 64u);
        c.S3 = a.ReadU32(c.SP + 60u);
        c.S2 = a.ReadU32(c.SP + 56u);
        c.S1 = a.ReadU32(c.SP + 52u);
        c.S0 = a.ReadU32(c.SP + 48u);
        c.SP = c.SP + 88u;
        return;
    }

}

}
