/*
 * Advances one entity by one update. The record address arrives in A0, and the halfword at offset
 * 44 selects a 32-bit word from a table; a switch on that word runs one handler. The handlers
 * drive animation with AnimateEntity_np3, test contact with the collision helpers, steer with
 * GetSideToPlayer_np3 and the distance helpers, and change state through SetStep_np3 or by writing
 * offset 44 directly. One handler spawns up to seven children, ORs the parent's offset-48 value
 * into a shared word at table offset 9312, and destroys itself; the handler that calls
 * InitializeEntity_np3 with offset 2788 tests that same word. The prologue runs before any
 * dispatch, and the first group of handlers leaves through one exit that reads back what the
 * prologue saved.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_np3 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBoneScimitar_np3(CpuContext c, IMemory m) {
        // The 40-byte frame holds S0 to S4 and RA so handlers can keep values in those registers
        // across calls. S1 then carries the record address for the rest of the method, because
        // nearly every call overwrites A0 with its own argument.
        var p = (PSMemory)m;
        c.SP = c.SP - 40u;
        p.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        p.WriteU32(c.SP + 36u, c.RA);
        p.WriteU32(c.SP + 32u, c.S4);
        p.WriteU32(c.SP + 28u, c.S3);
        p.WriteU32(c.SP + 24u, c.S2);
        p.WriteU32(c.SP + 16u, c.S0);
        // When bit 0x100 (256) of the word at offset 52 is set, the step at offset 44 is forced to
        // 7 before dispatch, so that bit overrides whatever step was stored.
        c.V0 = p.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        bool br0 = (c.V0 == 0u);
        if (br0) goto BB_110_8_2_8; else goto BB_16_8_2_0;
        BB_16_8_2_0:
        c.V0 = 7u;
        p.WriteU16(c.S1 + 44u, (ushort)c.V0);
        BB_110_8_2_8:
        c.V1 = p.ReadU16(c.S1 + 44u);
        // Only steps 0 to 7 are dispatched. A step of 8 or more, for example 9, jumps straight to
        // the shared exit, and this update changes nothing.
        c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
        bool br1 = (c.V0 == 0u);
        if (br1) goto BB_121_8_2_9; else goto BB_23_8_3_26;
        BB_121_8_2_9:
        c.V0 = c.V1 << 2;
        goto BB_237_8_8_11;
        BB_23_8_3_26:
        c.V0 = c.V1 << 2;
        // The table entry is read from 2149253120 + 8300 + step * 4; for step 3 that is 2149253120
        // + 8312.
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = p.ReadU32(c.At + 8300u);
        // Each case label is a word value compared against the table entry. A word that matches
        // none of them is passed to Dispatcher.Call as a target, and the method returns
        // immediately after that call.
        switch (c.V0) {
            case 2149356072u: goto BB_138_8_6_1;
            case 2149356196u: goto BB_151_8_6_6;
            case 2149356240u: goto BB_165_8_6_15;
            case 2149356344u: goto BB_174_8_6_20;
            case 2149356464u: goto BB_191_8_6_25;
            case 2149356684u: goto BB_212_8_7_8;
            case 2149356956u: goto BB_232_8_8_1;
            case 2149357288u: goto BB_253_8_8_15;
            case 2149358104u: goto BB_285_8_8_16;
            case 2149358132u: goto BB_293_8_8_17;
            case 2149358216u: goto BB_313_8_9_6;
            case 2149358332u: goto BB_322_8_9_11;
            case 2149358424u: goto BB_336_8_9_16;
            case 2149358728u: goto BB_355_8_11_1;
            case 2149358852u: goto BB_368_8_11_10;
            case 2149358916u: goto BB_387_8_12_3;
            case 2149358992u: goto BB_414_8_12_8;
            case 2149359088u: goto BB_463_8_14_1;
            case 2149361440u: goto BB_487_8_15_1;
            case 2149361488u: goto BB_525_8_15_14;
            case 2149361524u: goto BB_549_8_15_23;
            default: goto BB_119_8_8_0;
        }
        BB_119_8_8_0:
        Dispatcher.Call(c, m, c.V0);
        return;
        BB_138_8_6_1:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2788u;
        c.RA = 2149356088u;
        InitializeEntity_np3(c, m);
        c.V0 = p.ReadU16(c.S1 + 48u);
        bool br2 = (c.V0 == 0u);
        if (br2) goto BB_149_8_6_5; else goto BB_143_8_6_2;
        BB_143_8_6_2:
        c.A1 = 1073676288u;
        c.A1 = c.A1 | 62463u;
        c.V0 = p.ReadU16(c.S1 + 22u);
        c.A0 = p.ReadU16(c.S1 + 48u);
        c.V1 = p.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 & c.A1;
        p.WriteU16(c.S1 + 22u, (ushort)c.V0);
        p.WriteU32(c.S1 + 52u, c.V1);
        // Offset 156 receives the sign-extended halfword at 2147942400 + 12430 plus the
        // sign-extended halfword at offset 2. The handler at BB_232 later subtracts this stored
        // sum from the same live sum.
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)p.ReadU16(c.V0 + 12430u);
        c.A0 = (uint)(short)p.ReadU16(c.S1 + 2u);
        // If any bit of offset 48 is also set in the shared word at 2149056512 + 9312, the entity
        // is destroyed at BB_316 right after offset 156 is stored. The spawning handler ORs
        // offset-48 values into that word.
        c.V1 = p.ReadU16(c.S1 + 48u);
        c.A1 = 2149056512u;
        c.A1 = p.ReadU32(c.A1 + 9312u);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 & c.A1;
        bool br3 = (c.V1 != 0u);
        if (br3) goto BB_161_8_6_12; else goto BB_160_8_6_13;
        BB_161_8_6_12:
        p.WriteU32(c.S1 + 156u, c.V0);
        goto BB_316_8_9_7;
        BB_149_8_6_5:
        c.A1 = 1073676288u;
        goto BB_163_8_6_14;
        BB_160_8_6_13:
        p.WriteU32(c.S1 + 156u, c.V0);
        BB_163_8_6_14:
        c.V0 = 80u;
        p.WriteU8(c.S1 + 124u, (byte)c.V0);
        p.WriteU8(c.S1 + 128u, (byte)0);
        p.WriteU8(c.S1 + 132u, (byte)0);
        goto BB_237_8_8_11;
        BB_151_8_6_6:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9520u;
        c.RA = 2149356212u;
        UnkCollisionFunc3_np3(c, m);
        bool br4 = (c.V0 == 0u);
        if (br4) goto BB_237_8_8_11; else goto BB_155_8_6_8;
        BB_155_8_6_8:
        c.V0 = p.ReadU16(c.S1 + 44u);
        c.V1 = p.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto BB_224_8_7_17;
        BB_165_8_6_15:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9316u;
        c.A1 = c.S1;
        c.RA = 2149356256u;
        AnimateEntity_np3(c, m);
        bool br5 = (c.V0 == 0u);
        if (br5) goto BB_169_8_6_18; else goto BB_170_8_6_19;
        BB_169_8_6_18:
        c.RA = 2149356272u;
        GetSideToPlayer_np3(c, m);
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        p.WriteU16(c.S1 + 20u, (ushort)c.V0);
        BB_170_8_6_19:
        c.V0 = p.ReadU8(c.S1 + 20u);
        p.WriteU8(c.S1 + 128u, (byte)c.V0);
        c.V0 = p.ReadU8(c.S1 + 128u);
        // Word 8 becomes +32768 when byte 128 is nonzero and -32768 (4294934528 as unsigned) when
        // it is zero.
        bool br6 = (c.V0 != 0u);
        if (br6) goto BB_172_8_6_21; else goto BB_183_8_6_23;
        BB_172_8_6_21:
        c.V0 = 32768u;
        goto BB_186_8_6_24;
        BB_183_8_6_23:
        c.V0 = 32768u;
        c.V0 = 4294934528u;
        BB_186_8_6_24:
        p.WriteU32(c.S1 + 8u, c.V0);
        c.RA = 2149356324u;
        // At a signed distance under 76 the step at 44 is set to 3; for example, 75 sets it, and
        // 76 or more leaves it unchanged. Both paths then make the fixed Dispatcher.Call at BB_219
        // before the shared exit.
        GetDistanceToPlayerX_np3(c, m);
        c.V0 = (uint)((int)c.V0 < 76 ? 1 : 0);
        bool br7 = (c.V0 == 0u);
        if (br7) goto BB_203_8_6_29; else goto BB_206_8_6_30;
        BB_203_8_6_29:
        c.V0 = 3u;
        goto BB_219_8_7_16;
        BB_206_8_6_30:
        c.V0 = 3u;
        p.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto BB_219_8_7_16;
        BB_174_8_6_20:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9332u;
        c.A1 = c.S1;
        c.RA = 2149356360u;
        AnimateEntity_np3(c, m);
        bool br8 = (c.V0 == 0u);
        if (br8) goto BB_179_8_6_21; else goto BB_180_8_6_22;
        BB_179_8_6_21:
        c.RA = 2149356376u;
        GetSideToPlayer_np3(c, m);
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        p.WriteU16(c.S1 + 20u, (ushort)c.V0);
        BB_180_8_6_22:
        c.V0 = p.ReadU8(c.S1 + 20u);
        c.V0 = c.V0 ^ 1u;
        p.WriteU8(c.S1 + 128u, (byte)c.V0);
        c.V0 = p.ReadU8(c.S1 + 128u);
        bool br9 = (c.V0 != 0u);
        if (br9) goto BB_182_8_6_24; else goto BB_184_8_6_25;
        BB_182_8_6_24:
        c.V0 = 32768u;
        goto BB_185_8_6_26;
        BB_184_8_6_25:
        c.V0 = 32768u;
        c.V0 = 4294934528u;
        BB_185_8_6_26:
        p.WriteU32(c.S1 + 8u, c.V0);
        c.RA = 2149356432u;
        GetDistanceToPlayerX_np3(c, m);
        c.V0 = (uint)((int)c.V0 < 93 ? 1 : 0);
        bool br10 = (c.V0 != 0u);
        if (br10) goto BB_187_8_6_27; else goto BB_188_8_6_28;
        BB_187_8_6_27:
        c.V0 = 2u;
        goto BB_219_8_7_16;
        BB_188_8_6_28:
        c.V0 = 2u;
        p.WriteU16(c.S1 + 44u, (ushort)c.V0);
        BB_219_8_7_16:
        c.RA = 2149356456u;
        Dispatcher.Call(c, m, 2149355752u);
        goto BB_237_8_8_11;
        BB_191_8_6_25:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9348u;
        c.A1 = c.S1;
        c.RA = 2149356480u;
        AnimateEntity_np3(c, m);
        c.S0 = c.V0;
        // A signed 12 at offset 86 gives bytes 20 and 17 to offsets 70 and 71, and -11 and -14
        // (0xFFF5 and 0xFFF2 after truncation) to halfwords 16 and 18. Any other value gives 8,
        // 18, -1 and 0.
        c.V1 = (uint)(short)p.ReadU16(c.S1 + 86u);
        c.V0 = 12u;
        bool br11 = (c.V1 != c.V0);
        if (br11) goto BB_195_8_6_28; else goto BB_197_8_6_26;
        BB_197_8_6_26:
        c.V0 = 8u;
        c.V0 = 20u;
        p.WriteU8(c.S1 + 70u, (byte)c.V0);
        c.V0 = 17u;
        p.WriteU8(c.S1 + 71u, (byte)c.V0);
        c.V0 = 4294967285u;
        p.WriteU16(c.S1 + 16u, (ushort)c.V0);
        c.V0 = 4294967282u;
        p.WriteU16(c.S1 + 18u, (ushort)c.V0);
        goto BB_198_8_6_27;
        BB_195_8_6_28:
        c.V0 = 8u;
        p.WriteU8(c.S1 + 70u, (byte)c.V0);
        c.V0 = 18u;
        p.WriteU8(c.S1 + 71u, (byte)c.V0);
        c.V0 = uint.MaxValue;
        p.WriteU16(c.S1 + 16u, (ushort)c.V0);
        p.WriteU16(c.S1 + 18u, (ushort)0);
        BB_198_8_6_27:
        c.V1 = p.ReadU32(c.S1 + 80u);
        c.V0 = 7u;
        bool br12 = (c.V1 != c.V0);
        if (br12) goto BB_210_8_7_6; else goto BB_211_8_7_7;
        BB_210_8_7_6:
        c.V0 = c.S0 & 255u;
        goto BB_215_8_7_11;
        BB_211_8_7_7:
        c.V0 = c.S0 & 255u;
        c.A0 = 1645u;
        c.RA = 2149356584u;
        PlaySfxPositional_np3(c, m);
        c.V0 = c.S0 & 255u;
        BB_215_8_7_11:
        bool br13 = (c.V0 != 0u);
        if (br13) goto BB_237_8_8_11; else goto BB_220_8_7_13;
        BB_220_8_7_13:
        c.A0 = 3u;
        c.RA = 2149356604u;
        SetStep_np3(c, m);
        // The count comes from a 2-by-4 byte table at 2149056512 + 9512. Bit 0 of offset 48 picks
        // the row, and the incremented byte 132 masked to 0..3 picks the column. With offset 48 =
        // 1 and byte 132 going from 5 to 6, the read is at +9512 + 4 + 2.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9512u;
        c.V1 = p.ReadU8(c.S1 + 132u);
        c.V0 = p.ReadU16(c.S1 + 48u);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        p.WriteU8(c.S1 + 132u, (byte)c.V1);
        c.V1 = c.V1 & 3u;
        c.V0 = c.V0 + c.V1;
        c.V0 = p.ReadU8(c.V0);
        c.V1 = p.ReadU16(c.S1 + 48u);
        p.WriteU8(c.S1 + 124u, (byte)c.V0);
        BB_224_8_7_17:
        bool br14 = (c.V1 == 0u);
        if (br14) goto BB_237_8_8_11; else goto BB_228_8_7_18;
        BB_228_8_7_18:
        c.A0 = 6u;
        c.RA = 2149356676u;
        SetStep_np3(c, m);
        goto BB_237_8_8_11;
        BB_212_8_7_8:
        c.V1 = p.ReadU16(c.S1 + 46u);
        c.V0 = 1u;
        bool br15 = (c.V1 == c.V0);
        if (br15) goto BB_213_8_7_9; else goto BB_214_8_7_10;
        BB_213_8_7_9:
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        goto BB_225_8_7_25;
        BB_214_8_7_10:
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        bool br16 = (c.V0 != 0u);
        if (br16) goto BB_216_8_7_12; else goto BB_217_8_7_14;
        BB_216_8_7_12:
        bool br17 = (c.V1 != 0u);
        if (br17) goto BB_237_8_8_11; else goto BB_218_8_7_15;
        BB_217_8_7_14:
        c.V0 = 2u;
        bool br18 = (c.V1 != c.V0);
        if (br18) goto BB_237_8_8_11; else goto BB_230_8_7_30;
        BB_218_8_7_15:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9376u;
        c.A1 = c.S1;
        c.RA = 2149356760u;
        AnimateEntity_np3(c, m);
        c.V0 = c.V0 & 1u;
        bool br19 = (c.V0 != 0u);
        if (br19) goto BB_237_8_8_11; else goto BB_221_8_7_19;
        BB_221_8_7_19:
        c.S0 = p.ReadU8(c.S1 + 128u);
        c.RA = 2149356784u;
        Dispatcher.Call(c, m, 2149290172u);
        c.V0 = c.V0 & 3u;
        bool br20 = (c.V0 != 0u);
        if (br20) goto BB_222_8_7_20; else goto BB_223_8_7_21;
        BB_222_8_7_20:
        c.V0 = c.S0 & 255u;
        goto BB_226_8_7_22;
        BB_223_8_7_21:
        c.V0 = c.S0 & 255u;
        c.S0 = c.S0 ^ 1u;
        c.V0 = c.S0 & 255u;
        BB_226_8_7_22:
        bool br21 = (c.V0 != 0u);
        if (br21) goto BB_227_8_7_23; else goto BB_229_8_7_24;
        BB_227_8_7_23:
        c.V0 = 131072u;
        goto BB_231_8_7_26;
        BB_229_8_7_24:
        c.V0 = 131072u;
        c.V0 = 4294836224u;
        BB_231_8_7_26:
        p.WriteU32(c.S1 + 8u, c.V0);
        c.V1 = p.ReadU16(c.S1 + 46u);
        c.V0 = 4294770688u;
        p.WriteU32(c.S1 + 12u, c.V0);
        p.WriteU16(c.S1 + 80u, (ushort)0);
        p.WriteU16(c.S1 + 82u, (ushort)0);
        c.V1 = c.V1 + 1u;
        p.WriteU16(c.S1 + 46u, (ushort)c.V1);
        goto BB_237_8_8_11;
        BB_225_8_7_25:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9520u;
        c.RA = 2149356868u;
        UnkCollisionFunc3_np3(c, m);
        bool br22 = (c.V0 != 0u);
        if (br22) goto BB_233_8_7_27; else goto BB_234_8_7_28;
        BB_233_8_7_27:
        c.V0 = p.ReadU16(c.S1 + 46u);
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.S1 + 46u, (ushort)c.V0);
        BB_234_8_7_28:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9544u;
        c.A1 = 2u;
        c.RA = 2149356908u;
        Dispatcher.Call(c, m, 2149307440u);
        goto BB_237_8_8_11;
        BB_230_8_7_30:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9388u;
        c.A1 = c.S1;
        c.RA = 2149356932u;
        AnimateEntity_np3(c, m);
        bool br23 = (c.V0 != 0u);
        if (br23) goto BB_237_8_8_11; else goto BB_235_8_7_31;
        BB_235_8_7_31:
        c.A0 = 3u;
        c.RA = 2149356948u;
        SetStep_np3(c, m);
        goto BB_237_8_8_11;
        BB_232_8_8_1:
        c.RA = 2149356964u;
        GetSideToPlayer_np3(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9536u;
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        p.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.RA = 2149356988u;
        UnkCollisionFunc2_np3(c, m);
        c.V0 = p.ReadU32(c.S1 + 8u);
        c.V1 = p.ReadU16(c.S1 + 20u);
        c.V0 = c.V0 >> 31;
        c.V0 = c.V0 ^ c.V1;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9332u;
        bool br24 = (c.V0 != 0u);
        if (br24) goto BB_236_8_8_2; else goto BB_238_8_8_3;
        BB_236_8_8_2:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9316u;
        BB_238_8_8_3:
        c.A1 = c.S1;
        c.RA = 2149357036u;
        AnimateEntity_np3(c, m);
        // Offset 46 is a direction phase. In phase 0, word 8 is +32768, and the phase becomes 1
        // once the live sum minus offset 156 reaches 33. In phase 1, word 8 is -32768, and the
        // phase returns to 0 below -32. For example, with 100 stored and a live sum of 140, the
        // difference is 40 and the phase flips to 1.
        c.V1 = p.ReadU16(c.S1 + 46u);
        bool br25 = (c.V1 == 0u);
        if (br25) goto BB_239_8_8_4; else goto BB_241_8_8_6;
        BB_241_8_8_6:
        c.V0 = 1u;
        bool br26 = (c.V1 == c.V0);
        if (br26) goto BB_242_8_8_7; else goto BB_243_8_8_10;
        BB_242_8_8_7:
        c.V0 = 4294934528u;
        goto BB_240_8_8_5;
        BB_243_8_8_10:
        c.V0 = 4294934528u;
        goto BB_246_8_8_9;
        BB_239_8_8_4:
        c.V0 = 1u;
        c.V0 = 32768u;
        p.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = 2147942400u;
        c.V0 = p.ReadU16(c.V0 + 12430u);
        c.V1 = p.ReadU16(c.S1 + 2u);
        c.A0 = p.ReadU16(c.S1 + 156u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 - c.A0;
        // The shift pair turns the unsigned halfword arithmetic into a signed 16-bit difference,
        // so 0xFFD0 compares as -48.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
        bool br27 = (c.V0 != 0u);
        if (br27) goto BB_246_8_8_9; else goto BB_245_8_8_12;
        BB_245_8_8_12:
        c.V0 = p.ReadU16(c.S1 + 46u);
        c.V0 = c.V0 + 1u;
        goto BB_244_8_8_8;
        BB_240_8_8_5:
        p.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = 2147942400u;
        c.V0 = p.ReadU16(c.V0 + 12430u);
        c.V1 = p.ReadU16(c.S1 + 2u);
        c.A0 = p.ReadU16(c.S1 + 156u);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < -32 ? 1 : 0);
        bool br28 = (c.V0 == 0u);
        if (br28) goto BB_246_8_8_9; else goto BB_247_8_8_13;
        BB_247_8_8_13:
        c.V0 = p.ReadU16(c.S1 + 46u);
        c.V0 = c.V0 - 1u;
        BB_244_8_8_8:
        p.WriteU16(c.S1 + 46u, (ushort)c.V0);
        BB_246_8_8_9:
        c.V0 = p.ReadU8(c.S1 + 124u);
        bool br29 = (c.V0 != 0u);
        if (br29) goto BB_248_8_8_14; else goto BB_249_8_8_15;
        BB_248_8_8_14:
        c.V0 = p.ReadU8(c.S1 + 124u);
        c.V0 = c.V0 - 1u;
        p.WriteU8(c.S1 + 124u, (byte)c.V0);
        goto BB_237_8_8_11;
        BB_249_8_8_15:
        c.RA = 2149357240u;
        GetDistanceToPlayerX_np3(c, m);
        c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0);
        bool br30 = (c.V0 == 0u);
        if (br30) goto BB_237_8_8_11; else goto BB_250_8_8_16;
        BB_250_8_8_16:
        c.RA = 2149357260u;
        GetDistanceToPlayerY_np3(c, m);
        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
        bool br31 = (c.V0 == 0u);
        if (br31) goto BB_237_8_8_11; else goto BB_251_8_8_17;
        BB_251_8_8_17:
        c.A0 = 4u;
        c.RA = 2149357280u;
        SetStep_np3(c, m);
        goto BB_237_8_8_11;
        BB_253_8_8_15:
        c.A0 = 1579u;
        c.S2 = 0u;
        c.V0 = 2147745792u;
        c.V0 = p.ReadU32(c.V0 - 14372u);
        c.S3 = 2149056512u;
        c.S3 = c.S3 + 9480u;
        c.S4 = 0u;
        c.RA = 2149357320u;
        Dispatcher.Call(c, m, c.V0);
        // Spawns children with indices 0 to 6 in S2, stopping early when AllocEntity_np3 returns
        // zero. S3 and S4 walk two halfword tables in steps of 2, while the word tables at 9424
        // and 9452 are indexed by S2 times 4.
        do {
            Interrupts.Poll(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149357336u;
            AllocEntity_np3(c, m);
            c.S0 = c.V0;
            c.A0 = 63u;
            bool br32 = (c.S0 == 0u);
            if (br32) goto BB_281_8_8_6; else goto BB_278_8_8_4;
            BB_278_8_8_4:
            c.A0 = 63u;
            c.A1 = c.S0;
            c.RA = 2149357356u;
            CreateEntityFromCurrentEntity_np3(c, m);
            // Each child copies the parent's offset 20. It gets its index in offset 48 and the
            // byte at table offset 9416 + index in offset 136.
            c.V0 = p.ReadU16(c.S1 + 20u);
            p.WriteU16(c.S0 + 48u, (ushort)c.S2);
            p.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.S2;
            c.V0 = p.ReadU8(c.At + 9416u);
            p.WriteU8(c.S0 + 136u, (byte)c.V0);
            c.V0 = p.ReadU16(c.S1 + 20u);
            // The halfword from the table at S3 is added to the child's offset 2 when the parent's
            // offset 20 is zero, and subtracted otherwise. The halfword from 9496 is always added
            // to offset 6.
            bool br33 = (c.V0 != 0u);
            if (br33) goto BB_268_8_8_8; else goto BB_265_8_8_7;
            BB_265_8_8_7:
            c.V0 = p.ReadU16(c.S0 + 2u);
            c.V1 = p.ReadU16(c.S3);
            c.V0 = c.V0 + c.V1;
            goto BB_273_8_8_9;
            BB_268_8_8_8:
            c.V0 = p.ReadU16(c.S0 + 2u);
            c.V1 = p.ReadU16(c.S3);
            c.V0 = c.V0 - c.V1;
            BB_273_8_8_9:
            p.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 6u);
            c.At = 2149056512u;
            c.At = c.At + c.S4;
            c.V1 = p.ReadU16(c.At + 9496u);
            c.S4 = c.S4 + 2u;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.S2 << 2;
            p.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU32(c.At + 9424u);
            c.S3 = c.S3 + 2u;
            p.WriteU32(c.S0 + 8u, c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = p.ReadU32(c.At + 9452u);
            c.S2 = c.S2 + 1u;
            p.WriteU32(c.S0 + 12u, c.V0);
            // The child's offset 48 ends up as index | (parent offset 48 << 8); for parent 1 and
            // index 3 that is 0x103 (259).
            c.V0 = p.ReadU16(c.S1 + 48u);
            c.V1 = p.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 << 8;
            c.V1 = c.V1 | c.V0;
            c.V0 = (uint)((int)c.S2 < 7 ? 1 : 0);
            p.WriteU16(c.S0 + 48u, (ushort)c.V1);
        } while (c.V0 != 0u);
        BB_281_8_8_6:
        c.V0 = p.ReadU16(c.S1 + 48u);
        bool br34 = (c.V0 == 0u);
        if (br34) goto BB_282_8_8_15; else goto BB_283_8_8_16;
        BB_282_8_8_15:
        c.S0 = c.S1 + 188u;
        goto BB_316_8_9_7;
        BB_283_8_8_16:
        c.S0 = c.S1 + 188u;
        c.A0 = 10u;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149357572u;
        CreateEntityFromEntity_np3(c, m);
        c.V0 = p.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 & 1u;
        bool br35 = (c.V0 != 0u);
        if (br35) goto BB_294_8_8_19; else goto BB_298_8_8_20;
        BB_294_8_8_19:
        c.V0 = 19u;
        goto BB_309_8_8_27;
        BB_298_8_8_20:
        c.V0 = 19u;
        c.V0 = 26u;
        BB_309_8_8_27:
        p.WriteU16(c.S1 + 236u, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 48u);
        c.V1 = 2149056512u;
        c.V1 = p.ReadU32(c.V1 + 9312u);
        c.V0 = c.V0 | 32768u;
        p.WriteU16(c.S0 + 48u, (ushort)c.V0);
        // The parent's offset 48 is ORed into the shared word at 9312, which the InitializeEntity
        // handler tests, and then the parent is destroyed.
        c.V0 = p.ReadU16(c.S1 + 48u);
        c.V0 = c.V0 | c.V1;
        c.At = 2149056512u;
        p.WriteU32(c.At + 9312u, c.V0);
        BB_316_8_9_7:
        c.A0 = c.S1;
        c.RA = 2149357648u;
        DestroyEntity_np3(c, m);
        BB_237_8_8_11:
        c.RA = p.ReadU32(c.SP + 36u);
        c.S4 = p.ReadU32(c.SP + 32u);
        c.S3 = p.ReadU32(c.SP + 28u);
        c.S2 = p.ReadU32(c.SP + 24u);
        c.S1 = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
        return;
        BB_285_8_8_16:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2812u;
        c.RA = 2149358120u;
        InitializeEntity_np3(c, m);
        c.V0 = 31u;
        p.WriteU16(c.S1 + 86u, (ushort)c.V0);
        goto BB_346_8_10_10;
        BB_293_8_8_17:
        c.RA = 2149358140u;
        GetDistanceToPlayerX_np3(c, m);
        c.S0 = c.V0;
        c.RA = 2149358148u;
        GetDistanceToPlayerY_np3(c, m);
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.S0 = (uint)((int)c.S0 < 96 ? 1 : 0);
        bool br36 = (c.S0 == 0u);
        if (br36) goto BB_305_8_8_25; else goto BB_300_8_8_22;
        BB_305_8_8_25:
        c.V0 = c.V0 << 16;
        goto BB_346_8_10_10;
        BB_300_8_8_22:
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
        bool br37 = (c.V0 == 0u);
        if (br37) goto BB_346_8_10_10; else goto BB_308_8_8_26;
        BB_308_8_8_26:
        c.RA = 2149358192u;
        GetSideToPlayer_np3(c, m);
        c.V0 = c.V0 & 2u;
        bool br38 = (c.V0 != 0u);
        if (br38) goto BB_346_8_10_10; else goto BB_303_8_8_24;
        BB_303_8_8_24:
        c.V0 = p.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        goto BB_340_8_9_18;
        BB_313_8_9_6:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9584u;
        c.A1 = c.S1;
        c.RA = 2149358232u;
        AnimateEntity_np3(c, m);
        bool br39 = (c.V0 == 0u);
        if (br39) goto BB_325_8_9_12; else goto BB_346_8_10_10;
        BB_325_8_9_12:
        c.RA = 2149358248u;
        GetSideToPlayer_np3(c, m);
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        p.WriteU16(c.S1 + 20u, (ushort)c.V0);
        c.V1 = p.ReadU16(c.S1 + 20u);
        c.V0 = 57344u;
        bool br40 = (c.V1 == 0u);
        if (br40) goto BB_330_8_9_15; else goto BB_329_8_9_14;
        BB_329_8_9_14:
        p.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = 16384u;
        goto BB_334_8_9_17;
        BB_330_8_9_15:
        p.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = 4294950912u;
        BB_334_8_9_17:
        p.WriteU32(c.S1 + 8u, c.V0);
        c.RA = 2149358296u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172u);
        c.V0 = c.V0 & 3u;
        c.V1 = c.V0 << 1;
        c.A0 = p.ReadU16(c.S1 + 44u);
        c.V1 = c.V1 + c.V0;
        p.WriteU16(c.S1 + 80u, (ushort)c.V1);
        p.WriteU16(c.S1 + 82u, (ushort)0);
        c.A0 = c.A0 + 1u;
        p.WriteU16(c.S1 + 44u, (ushort)c.A0);
        goto BB_346_8_10_10;
        BB_322_8_9_11:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9556u;
        c.A1 = c.S1;
        c.RA = 2149358348u;
        AnimateEntity_np3(c, m);
        c.RA = 2149358356u;
        MoveEntity_np3(c, m);
        c.RA = 2149358364u;
        GetDistanceToPlayerY_np3(c, m);
        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
        bool br41 = (c.V0 == 0u);
        if (br41) goto BB_346_8_10_10; else goto BB_337_8_9_20;
        BB_337_8_9_20:
        c.V0 = p.ReadU16(c.S1 + 20u);
        bool br42 = (c.V0 != 0u);
        if (br42) goto BB_338_8_9_21; else goto BB_339_8_9_22;
        BB_338_8_9_21:
        c.V0 = 65536u;
        goto BB_341_8_9_23;
        BB_339_8_9_22:
        c.V0 = 65536u;
        c.V0 = 4294901760u;
        BB_341_8_9_23:
        p.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = p.ReadU16(c.S1 + 44u);
        c.V1 = 2048u;
        p.WriteU32(c.S1 + 124u, c.V1);
        c.V0 = c.V0 + 1u;
        BB_340_8_9_18:
        p.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto BB_346_8_10_10;
        BB_336_8_9_16:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9556u;
        c.A1 = c.S1;
        c.RA = 2149358440u;
        AnimateEntity_np3(c, m);
        c.RA = 2149358448u;
        MoveEntity_np3(c, m);
        c.V0 = p.ReadU32(c.S1 + 12u);
        c.V1 = 65536u;
        c.V0 = c.V0 + c.V1;
        c.V1 = 131072u;
        c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
        bool br43 = (c.V1 == 0u);
        if (br43) goto BB_342_8_9_19; else goto BB_343_8_9_20;
        BB_343_8_9_20:
        c.V0 = p.ReadU32(c.S1 + 124u);
        c.V0 = 0u - c.V0;
        p.WriteU32(c.S1 + 124u, c.V0);
        BB_342_8_9_19:
        c.V0 = p.ReadU32(c.S1 + 12u);
        c.V1 = p.ReadU32(c.S1 + 124u);
        c.V0 = c.V0 + c.V1;
        p.WriteU32(c.S1 + 12u, c.V0);
        BB_346_8_10_10:
        c.RA = p.ReadU32(c.SP + 24u);
        c.S1 = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
        BB_355_8_11_1:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2824u;
        c.RA = 2149358744u;
        InitializeEntity_np3(c, m);
        c.V0 = 8u;
        p.WriteU8(c.S0 + 70u, (byte)c.V0);
        c.V0 = 16u;
        p.WriteU16(c.S0 + 18u, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 36u);
        p.WriteU8(c.S0 + 71u, (byte)0);
        c.V1 = 2147745792u;
        c.V1 = p.ReadU32(c.V1 - 13928u);
        c.V0 = c.V0 + 4u;
        c.V1 = c.V1 & 1u;
        bool br44 = (c.V1 == 0u);
        if (br44) goto BB_371_8_11_13; else goto BB_381_8_11_12;
        BB_371_8_11_13:
        p.WriteU16(c.S0 + 36u, (ushort)c.V0);
        goto BB_362_8_11_6;
        BB_381_8_11_12:
        p.WriteU16(c.S0 + 36u, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 22u);
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.S0 + 22u, (ushort)c.V0);
        BB_362_8_11_6:
        c.RA = 2149358816u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172u);
        c.V0 = c.V0 & 1u;
        bool br45 = (c.V0 != 0u);
        if (br45) goto BB_358_8_11_7; else goto BB_359_8_11_8;
        BB_358_8_11_7:
        c.V0 = p.ReadU16(c.S0 + 22u);
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.S0 + 22u, (ushort)c.V0);
        BB_359_8_11_8:
        p.WriteU16(c.S0 + 86u, (ushort)0);
        goto BB_383_8_12_1;
        BB_368_8_11_10:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9660u;
        c.RA = 2149358868u;
        UnkCollisionFunc3_np3(c, m);
        c.V0 = c.V0 & 1u;
        bool br46 = (c.V0 == 0u);
        if (br46) goto BB_383_8_12_1; else goto BB_384_8_11_11;
        BB_384_8_11_11:
        c.RA = 2149358888u;
        GetSideToPlayer_np3(c, m);
        c.V0 = c.V0 & 1u;
        c.V1 = p.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 ^ 1u;
        p.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V1 = c.V1 + 1u;
        p.WriteU16(c.S0 + 44u, (ushort)c.V1);
        goto BB_383_8_12_1;
        BB_387_8_12_3:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9620u;
        c.A1 = c.S0;
        c.RA = 2149358932u;
        AnimateEntity_np3(c, m);
        bool br47 = (c.V0 == 0u);
        if (br47) goto BB_394_8_12_7; else goto BB_399_8_12_10;
        BB_394_8_12_7:
        c.A0 = 3u;
        c.RA = 2149358948u;
        SetStep_np3(c, m);
        BB_399_8_12_10:
        c.V0 = (uint)(short)p.ReadU16(c.S0 + 82u);
        bool br48 = (c.V0 != 0u);
        if (br48) goto BB_383_8_12_1; else goto BB_400_8_12_11;
        BB_400_8_12_11:
        c.V0 = p.ReadU16(c.S0 + 18u);
        c.V1 = p.ReadU8(c.S0 + 71u);
        c.V0 = c.V0 - 2u;
        c.V1 = c.V1 + 2u;
        p.WriteU16(c.S0 + 18u, (ushort)c.V0);
        p.WriteU8(c.S0 + 71u, (byte)c.V1);
        goto BB_383_8_12_1;
        BB_414_8_12_8:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9612u;
        c.A1 = c.S0;
        c.RA = 2149359008u;
        AnimateEntity_np3(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9676u;
        c.RA = 2149359024u;
        UnkCollisionFunc2_np3(c, m);
        c.V1 = p.ReadU16(c.S0 + 20u);
        bool br49 = (c.V1 != 0u);
        if (br49) goto BB_423_8_12_16; else goto BB_418_8_12_15;
        BB_418_8_12_15:
        c.A0 = c.V0;
        c.V0 = 4294934528u;
        goto BB_425_8_12_18;
        BB_423_8_12_16:
        c.A0 = c.V0;
        c.V0 = 32768u;
        BB_425_8_12_18:
        p.WriteU32(c.S0 + 8u, c.V0);
        c.V0 = c.A0 & 192u;
        bool br50 = (c.V0 == 0u);
        if (br50) goto BB_383_8_12_1; else goto BB_430_8_12_20;
        BB_430_8_12_20:
        p.WriteU16(c.S0 + 60u, (ushort)0);
        c.A0 = 4u;
        c.RA = 2149359080u;
        SetStep_np3(c, m);
        goto BB_383_8_12_1;
        BB_463_8_14_1:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9640u;
        c.A1 = c.S0;
        c.RA = 2149359104u;
        AnimateEntity_np3(c, m);
        bool br51 = (c.V0 == 0u);
        if (br51) goto BB_474_8_14_12; else goto BB_383_8_12_1;
        BB_474_8_14_12:
        c.A0 = c.S0;
        c.RA = 2149359120u;
        DestroyEntity_np3(c, m);
        BB_383_8_12_1:
        c.RA = p.ReadU32(c.SP + 24u);
        c.S1 = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
        BB_487_8_15_1:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2872u;
        c.RA = 2149361456u;
        InitializeEntity_np3(c, m);
        c.A0 = 2u;
        c.V0 = 1u;
        p.WriteU16(c.S1 + 16u, (ushort)c.V0);
        c.V0 = 4u;
        p.WriteU16(c.S1 + 18u, (ushort)c.V0);
        c.RA = 2149361480u;
        SetStep_np3(c, m);
        func_801CADA4(c, m);
        return;
        BB_525_8_15_14:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9684u;
        c.RA = 2149361504u;
        UnkCollisionFunc3_np3(c, m);
        c.V0 = c.V0 & 1u;
        bool br52 = (c.V0 == 0u);
        if (br52) goto BB_532_8_15_16; else goto BB_531_8_15_15;
        BB_532_8_15_16:
        func_801CADA4(c, m);
        return;
        BB_531_8_15_15:
        func_801CA9E4(c, m);
        return;
        BB_549_8_15_23:
        c.V0 = p.ReadU16(c.S1 + 46u);
        bool br53 = (c.V0 != 0u);
        if (br53) goto BB_550_8_15_25; else goto BB_558_8_15_26;
        BB_550_8_15_25:
        c.V1 = 128u;
        goto BB_551_8_15_24;
        BB_558_8_15_26:
        c.V1 = 128u;
        c.V0 = p.ReadU16(c.S1 + 46u);
        p.WriteU16(c.S1 + 128u, (ushort)c.V1);
        c.V0 = c.V0 + 1u;
        p.WriteU16(c.S1 + 46u, (ushort)c.V0);
        BB_551_8_15_24:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9708u;
        c.A1 = c.S1;
        c.RA = 2149361572u;
        AnimateEntity_np3(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 9700u;
        c.RA = 2149361588u;
        UnkCollisionFunc2_np3(c, m);
        // Word 8 is +24576 or -24576 (4294942720) according to facing at 20.
        c.V0 = p.ReadU16(c.S1 + 20u);
        bool br54 = (c.V0 == 0u);
        if (br54) goto BB_563_8_15_29; else goto BB_562_8_15_28;
        BB_562_8_15_28:
        c.V0 = 24576u;
        goto BB_566_8_15_31;
        BB_563_8_15_29:
        c.V0 = 24576u;
        c.V0 = 4294942720u;
        BB_566_8_15_31:
        p.WriteU32(c.S1 + 8u, c.V0);
        // The counter at 128 drops by one per pass, and the shift keeps only its low 16 bits. When
        // those reach zero the counter is reset to 128 and facing at 20 is toggled, so facing
        // flips every 128 passes.
        c.V0 = p.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        p.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        bool br55 = (c.V0 != 0u);
        if (br55) goto BB_570_8_15_34; else goto BB_568_8_15_32;
        BB_570_8_15_34:
        c.V1 = 128u;
        goto BB_571_8_15_33;
        BB_568_8_15_32:
        c.V1 = 128u;
        c.V0 = p.ReadU16(c.S1 + 20u);
        p.WriteU16(c.S1 + 128u, (ushort)c.V1);
        c.V0 = c.V0 ^ 1u;
        p.WriteU16(c.S1 + 20u, (ushort)c.V0);
        BB_571_8_15_33:
        c.RA = 2149361664u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149290172u);
        c.V0 = c.V0 & 63u;
        bool br56 = (c.V0 != 0u);
        if (br56) goto BB_578_8_15_40; else goto BB_573_8_15_35;
        BB_573_8_15_35:
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149361692u;
        AllocEntity_np3(c, m);
        c.S0 = c.V0;
        c.A0 = 73u;
        bool br57 = (c.S0 == 0u);
        if (br57) goto BB_578_8_15_40; else goto BB_582_8_15_42;
        BB_582_8_15_42:
        c.A0 = 73u;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149361716u;
        CreateEntityFromEntity_np3(c, m);
        c.V0 = p.ReadU16(c.S1 + 20u);
        bool br58 = (c.V0 != 0u);
        if (br58) goto BB_588_8_15_45; else goto BB_585_8_15_44;
        BB_585_8_15_44:
        c.V0 = p.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 - 16u;
        goto BB_590_8_15_46;
        BB_588_8_15_45:
        c.V0 = p.ReadU16(c.S0 + 2u);
        c.V0 = c.V0 + 16u;
        BB_590_8_15_46:
        p.WriteU16(c.S0 + 2u, (ushort)c.V0);
        c.V0 = p.ReadU16(c.S0 + 6u);
        c.V0 = c.V0 + 12u;
        p.WriteU16(c.S0 + 6u, (ushort)c.V0);
        BB_578_8_15_40:
        c.RA = 2149361784u;
        GetSideToPlayer_np3(c, m);
    }
}
