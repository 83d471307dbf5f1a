/*
 * Runs a pop-up box entity one step per call, with entity +44 as the step. Step 0 allocates a
 * record chain, keeps its slot in entity +100 and reads the box size from the text header. Step 1
 * clears a glyph area and places the text record and the frame records around entity x (+2) and y
 * (+6). Step 2 renders the text into the buffer at 2148007936 - 4124 and uploads it with
 * LoadTPage. Step 3 opens the frame over eight calls, and step 4 counts +134 up to the lifetime in
 * +48, then calls DestroyEntity_dre.
 */
namespace Recompiled.Translation
{
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;

    public static partial class ScriptFunctions_dre
    {
        /// <summary>
        /// Pop-up message box on entity A0. Steps 0..4 in +44 come from the word table at
        /// 2149122048 + 6676; steps 5 and up do nothing. Entity +124 points at the text, whose
        /// first two bytes are width and height. This entry passes dialogue: false to
        /// ScriptMemory.Enabled.
        /// </summary>
        public static bool EntityMessageBox_dre(CpuContext c, IMemory m)
        {
            if (!ScriptMemory.Enabled("dre", m, dialogue: false)) return true;
            EntityMessageBox_dre_Body(c, m);
            return false;
        }

        /// <summary>
        /// The 80-byte frame keeps S0..S3 and RA at SP+56..SP+72, and S0 holds the entity pointer
        /// for the whole body. Each of the five steps leaves through L_Exit, which restores them
        /// from the same slots.
        /// </summary>
        private static void EntityMessageBox_dre_Body(CpuContext c, IMemory m)
        {
            var g = new ScriptMemory(m, "dre", 2149203672u, true);
            c.SP = c.SP - 80u;
            g.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            g.WriteU32(c.SP + 72u, c.RA);
            g.WriteU32(c.SP + 68u, c.S3);
            g.WriteU32(c.SP + 64u, c.S2);
            g.WriteU32(c.SP + 60u, c.S1);
            c.V1 = g.ReadU16(c.S0 + 44u);
            // The step is read unsigned, so only 0..4 index the table, and any larger value goes
            // straight to L_Exit.
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0); // SLTIU
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // Handler address = word at 2149122048 + 6676 + 4 * step, so step 3 reads the word
                // at + 6688.
                c.At = 2149122048u;
                c.At = c.At + c.V0;
                c.V0 = g.ReadU32(c.At + 6676u);
                switch (c.V0)
                {
                    case 0x8019DCB4u: goto L_8019DCB4;
                    case 0x8019DD98u: goto L_8019DD98;
                    case 0x8019DF74u: goto L_8019DF74;
                    case 0x8019E04Cu: goto L_8019E04C;
                    case 0x8019E150u: goto L_8019E150;
                }
                // A handler address not listed in the switch goes to Dispatcher.Call, and the
                // method returns right after it.
                Dispatcher.Call(c, m, c.V0);
                return;
// Step 0. InitializeEntity_dre runs with A0 = 2149056512 + 1124 before this step touches any
// entity field.
L_8019DCB4:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1124u;
                c.RA = 2149178564u;
                SoTN_dre.InitializeEntity_dre(c, m);
                c.V1 = 65536u;
                c.V0 = g.ReadU32(c.S0 + 52u);
                c.A0 = g.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 | c.V1;
                // +52 gets bit 0x10000 set and bit 0x8000000 toggled, since the second operation
                // is an XOR rather than an OR.
                c.V1 = 134217728u;
                c.V0 = c.V0 ^ c.V1;
                // A zero +48 becomes 96. Step 4 destroys the entity once +134 passes +48, and +134
                // starts that step at 0, so the default lifetime there is 97 calls.
                if (c.A0 != 0u)
                {
                    g.WriteU32(c.S0 + 52u, c.V0);
                }
                else
                {
                    g.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = 96u;
                    g.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
                // Asks the routine stored at 2147745792 - 14408 for a chain, with A0 = 4 and A1 =
                // 3. Its result is taken as a signed 16-bit slot. A result of -1 writes step 0, so
                // the next call starts over.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = g.ReadU32(c.V0 - 14408u);
                c.A1 = 3u;
                c.RA = 2149178628u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16); // SRA
                c.V0 = 0xFFFFFFFFu;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    g.WriteU16(c.S0 + 44u, 0);
                    goto L_Exit;
                }
                // Record address = slot * 52 + 2148007936 + 28652, built as ((slot * 3) * 4 +
                // slot) * 4, so slot 2 lands 104 past the base.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                // +100 keeps the slot for steps 1 to 4, and +52 gains bit 0x800000.
                c.V0 = g.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                g.WriteU32(c.S0 + 100u, c.A0);
                c.V0 = c.V0 | c.V1;
                if (c.A1 == 0u)
                {
                    g.WriteU32(c.S0 + 52u, c.V0);
                }
                else
                {
                    g.WriteU32(c.S0 + 52u, c.V0);
                    // Every record in the chain gets +50 = 8. The walk follows each record's first
                    // word until it reads 0.
                    c.V0 = 8u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        g.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        c.A1 = g.ReadU32(c.A1);
                    }
                    while (c.A1 != 0u);
                }
                // The word at +124 points at the text header. Byte 0 goes to +128 and byte 1 to
                // +130, and +124 moves 2 on so that step 2 starts at the text body. Header bytes
                // 64 and 32 give a box 64 wide and 32 high.
                c.A0 = g.ReadU32(c.S0 + 124u);
                c.V0 = g.ReadU8(c.A0);
                g.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = g.ReadU32(c.S0 + 124u);
                c.V1 = g.ReadU8(c.A0 + 1u);
                c.V0 = c.V0 + 2u;
                g.WriteU32(c.S0 + 124u, c.V0);
                g.WriteU16(c.S0 + 130u, (ushort)c.V1);
                goto L_Exit;
// Step 1. The rectangle at SP+32..SP+38 is {0, 384, 64, +130}, cleared through
// DialogueGlyphs.Clear with A1..A3 = 0.
L_8019DD98:
                c.A0 = c.SP + 32u;
                c.A1 = 0u;
                c.A2 = 0u;
                c.V0 = 384u;
                g.WriteU16(c.SP + 34u, (ushort)c.V0);
                c.V0 = 64u;
                g.WriteU16(c.SP + 32u, 0);
                g.WriteU16(c.SP + 36u, (ushort)c.V0);
                c.V0 = g.ReadU16(c.S0 + 130u);
                c.A3 = 0u;
                g.WriteU16(c.SP + 38u, (ushort)c.V0);
                c.RA = 2149178824u;
                DialogueGlyphs.Clear(c, g);
                // This walk starts at the slot's own record, index 0. Step 3 instead starts from
                // the link stored in that record.
                c.V1 = g.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                if (c.A1 == 0u)
                {
                    c.A2 = 0u;
                }
                else
                {
                    c.A2 = 0u;
                    c.A0 = 128u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.A2 != 0u)
                        {
                            c.V0 = 3u;
                        }
                        else
                        {
                            // Record 0 carries the text: +7 = 6, its corner at entity x - width /
                            // 2 and entity y - height / 2, +24/+25 = width and height as bytes,
                            // +12 = 0 and +13 = 128. An entity at (128, 100) with a 64 by 32 box
                            // puts it at (96, 84).
                            c.V0 = 3u;
                            c.V0 = 6u;
                            g.WriteU8(c.A1 + 7u, (byte)c.V0);
                            c.V0 = 16u;
                            g.WriteU16(c.A1 + 26u, (ushort)c.V0);
                            c.V0 = g.ReadU16(c.S0 + 128u);
                            c.V1 = g.ReadU16(c.S0 + 2u);
                            c.V0 = c.V0 >> 1;
                            c.V1 = c.V1 - c.V0;
                            g.WriteU16(c.A1 + 8u, (ushort)c.V1);
                            c.V0 = g.ReadU16(c.S0 + 130u);
                            c.V1 = g.ReadU16(c.S0 + 6u);
                            g.WriteU8(c.A1 + 12u, 0);
                            g.WriteU8(c.A1 + 13u, (byte)c.A0);
                            c.V0 = c.V0 >> 1;
                            c.V1 = c.V1 - c.V0;
                            g.WriteU16(c.A1 + 10u, (ushort)c.V1);
                            c.V0 = g.ReadU8(c.S0 + 128u);
                            g.WriteU8(c.A1 + 24u, (byte)c.V0);
                            c.V1 = g.ReadU8(c.S0 + 130u);
                            c.V0 = 417u;
                            g.WriteU16(c.A1 + 14u, (ushort)c.V0);
                            c.V0 = 509u;
                            g.WriteU16(c.A1 + 38u, (ushort)c.V0);
                            c.V0 = 8u;
                            g.WriteU16(c.A1 + 50u, (ushort)c.V0);
                            g.WriteU8(c.A1 + 25u, (byte)c.V1);
                            goto L_NextBoxPrim;
                        }
                        // Records after the first are frame edges with +7 = 3. Their x corners run
                        // from entity x - width / 2 - 4 (+8/+32) to entity x + width / 2 + 4
                        // (+20/+44), 92 to 164 in the example, and all twelve colour bytes start
                        // at 0.
                        g.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V1 = g.ReadU16(c.S0 + 128u);
                        c.V0 = g.ReadU16(c.S0 + 2u);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                        g.WriteU16(c.A1 + 32u, (ushort)c.V0);
                        g.WriteU16(c.A1 + 8u, (ushort)c.V0);
                        c.V1 = g.ReadU16(c.S0 + 128u);
                        c.V0 = g.ReadU16(c.S0 + 2u);
                        g.WriteU8(c.A1 + 40u, 0);
                        g.WriteU8(c.A1 + 28u, 0);
                        g.WriteU8(c.A1 + 16u, 0);
                        g.WriteU8(c.A1 + 4u, 0);
                        g.WriteU8(c.A1 + 41u, 0);
                        g.WriteU8(c.A1 + 29u, 0);
                        g.WriteU8(c.A1 + 17u, 0);
                        g.WriteU8(c.A1 + 5u, 0);
                        g.WriteU8(c.A1 + 42u, 0);
                        g.WriteU8(c.A1 + 30u, 0);
                        g.WriteU8(c.A1 + 18u, 0);
                        g.WriteU8(c.A1 + 6u, 0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                        g.WriteU16(c.A1 + 44u, (ushort)c.V0);
                        g.WriteU16(c.A1 + 20u, (ushort)c.V0);
                        c.V0 = 1u;
                        // Record 1 gets the third byte of each colour group (+6, +18, +30, +42) =
                        // 128 and y = entity y - height / 2 - 4, which is 80 in the example. Every
                        // later record gets the second byte (+5, +17, +29, +41) = 128 and y =
                        // entity y + height / 2 + 4, which is 120.
                        if (c.A2 == c.V0)
                        {
                            c.V1 = g.ReadU16(c.S0 + 130u);
                            c.V0 = g.ReadU16(c.S0 + 6u);
                            g.WriteU8(c.A1 + 42u, (byte)c.A0);
                            g.WriteU8(c.A1 + 30u, (byte)c.A0);
                            g.WriteU8(c.A1 + 18u, (byte)c.A0);
                            g.WriteU8(c.A1 + 6u, (byte)c.A0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 - 4u;
                        }
                        else
                        {
                            c.V1 = g.ReadU16(c.S0 + 130u);
                            c.V0 = g.ReadU16(c.S0 + 6u);
                            g.WriteU8(c.A1 + 41u, (byte)c.A0);
                            g.WriteU8(c.A1 + 29u, (byte)c.A0);
                            g.WriteU8(c.A1 + 17u, (byte)c.A0);
                            g.WriteU8(c.A1 + 5u, (byte)c.A0);
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 + 4u;
                        }
                        // All four y corners get the same value, so each edge record starts with
                        // no height, and step 3 opens it.
                        g.WriteU16(c.A1 + 46u, (ushort)c.V0);
                        g.WriteU16(c.A1 + 34u, (ushort)c.V0);
                        g.WriteU16(c.A1 + 22u, (ushort)c.V0);
                        g.WriteU16(c.A1 + 10u, (ushort)c.V0);
                        c.V0 = 0x1FCu;
                        g.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 0x11u;
                        g.WriteU16(c.A1 + 50u, (ushort)c.V0);
L_NextBoxPrim:
                        c.A1 = g.ReadU32(c.A1);
                        if (c.A1 == 0u)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.V0 = g.ReadU16(c.S0 + 44u);
                c.V0 = c.V0 + 1u;
                goto L_SetStep;
// Step 2. The buffer length is width / 2 * height, multiplied signed into LO/HI, so 64 and 32 give
// 1024 bytes. The clear loop stores one byte before each test, and a product of 0 or less skips
// the loop entirely.
L_8019DF74:
                c.V0 = g.ReadU16(c.S0 + 128u);
                c.V1 = g.ReadU16(c.S0 + 130u);
                c.V0 = c.V0 >> 1;
                long areaProduct = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)areaProduct;
                c.HI = (uint)(areaProduct >> 32);
                c.S2 = 2148007936u;
                c.S2 = c.S2 - 4124u;
                c.S1 = c.S2;
                c.A0 = g.ReadU32(c.S0 + 124u);
                c.A2 = 0u;
                c.V0 = c.LO;
                if ((int)c.V0 <= 0)
                {
                    g.WriteU16(c.SP + 40u, 0);
                }
                else
                {
                    g.WriteU16(c.SP + 40u, 0);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        g.WriteU8(c.S1, 0);
                        c.V0 = g.ReadU16(c.S0 + 128u);
                        c.V1 = g.ReadU16(c.S0 + 130u);
                        c.V0 = c.V0 >> 1;
                        long clearProduct = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)clearProduct;
                        c.HI = (uint)(clearProduct >> 32);
                        c.A2 = c.A2 + 1u;
                        c.V0 = c.LO;
                        c.V0 = (uint)((int)c.A2 < (int)c.V0 ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.S1 = c.S1 + 1u;
                    }
                    c.S1 = c.S1 + 1u;
                    c.S1 = c.S2;
                }
                // Text bytes: 0 ends the loop. 1 sets the destination to buffer + width * 8, which
                // is 512 bytes in for width 64, and zeroes the halfword at SP+40. Any other byte
                // goes to BlitChar_dre.
                c.S3 = 1u;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = g.ReadU8(c.A0);
                    if (c.V0 == 0u)
                    {
                        c.A1 = 0u;
                        break;
                    }
                    c.A1 = 0u;
                    if (c.V0 != c.S3)
                    {
                        c.A1 = c.SP + 40u;
                    }
                    else
                    {
                        c.A1 = c.SP + 40u;
                        c.V0 = g.ReadU16(c.S0 + 128u);
                        c.A0 = c.A0 + 1u;
                        g.WriteU16(c.SP + 40u, 0);
                        c.V0 = c.V0 << 3;
                        c.S1 = c.S2 + c.V0;
                        continue;
                    }
                    // BlitChar_dre gets the text pointer in A0, SP+40 in A1, the destination in A2
                    // and width / 2 in A3. The pointer it returns in V0 becomes the next A0.
                    c.A3 = g.ReadU16(c.S0 + 128u);
                    c.A2 = c.S1;
                    c.A3 = c.A3 >> 1;
                    c.RA = 2149179412u;
                    SoTN_dre.BlitChar_dre(c, m);
                    c.A0 = c.V0;
                }
                // LoadTPage gets the buffer in A0 and 0 in A1..A3, with 384, width and height at
                // SP+16, SP+20 and SP+24.
                c.A0 = c.S2;
                c.V0 = 384u;
                g.WriteU32(c.SP + 16u, c.V0);
                c.V0 = g.ReadU16(c.S0 + 128u);
                c.A2 = 0u;
                g.WriteU32(c.SP + 20u, c.V0);
                c.V0 = g.ReadU16(c.S0 + 130u);
                c.A3 = 0u;
                g.WriteU32(c.SP + 24u, c.V0);
                c.RA = 2149179460u;
                SoTN_main.LoadTPage(c, m);
                goto L_NextStepReset;
// Step 3. +134 counts calls. The walk starts at the word stored in the slot's record, which is
// record 1, so record 0 is not touched.
L_8019E04C:
                c.V0 = g.ReadU16(c.S0 + 134u);
                c.V1 = g.ReadU32(c.S0 + 100u);
                c.V0 = c.V0 + 1u;
                g.WriteU16(c.S0 + 134u, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936u;
                c.At = c.At + c.V0;
                c.A1 = g.ReadU32(c.At + 28652u);
                if (c.A1 == 0u)
                {
                    c.A2 = 0u;
                }
                else
                {
                    c.A2 = 0u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        if (c.A2 == 0u)
                        {
                            // Opening offset = (height + 8) * count / 8, rounded toward zero: 7 is
                            // added to a negative product before the shift. With height 32 the
                            // offset grows 5 per call and reaches 40 after 8 calls, which is the
                            // gap between the two edge y values, 80 and 120.
                            c.V0 = g.ReadU16(c.S0 + 130u);
                            c.V1 = g.ReadU16(c.S0 + 134u);
                            c.V0 = c.V0 + 8u;
                            long bottomProduct = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)bottomProduct;
                            c.HI = (uint)(bottomProduct >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 7u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            // Record 1 keeps its top y and moves its bottom (+34/+46) down by the
                            // offset. Later records keep their bottom and move their top (+10/+22)
                            // up. Each also loses 16 from one colour byte per call, taking the 128
                            // from step 1 to 0 after 8 calls.
                            c.V1 = g.ReadU16(c.A1 + 10u);
                            c.A0 = g.ReadU8(c.A1 + 18u);
                            c.V1 = c.V1 + c.V0;
                            c.A0 = c.A0 - 16u;
                            g.WriteU16(c.A1 + 46u, (ushort)c.V1);
                            g.WriteU16(c.A1 + 34u, (ushort)c.V1);
                            g.WriteU8(c.A1 + 18u, (byte)c.A0);
                            g.WriteU8(c.A1 + 6u, (byte)c.A0);
                        }
                        else
                        {
                            c.V0 = g.ReadU16(c.S0 + 130u);
                            c.V1 = g.ReadU16(c.S0 + 134u);
                            c.V0 = c.V0 + 8u;
                            long topProduct = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)topProduct;
                            c.HI = (uint)(topProduct >> 32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 7u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            c.V1 = g.ReadU16(c.A1 + 34u);
                            c.A0 = g.ReadU8(c.A1 + 41u);
                            c.V1 = c.V1 - c.V0;
                            c.A0 = c.A0 - 16u;
                            g.WriteU16(c.A1 + 22u, (ushort)c.V1);
                            g.WriteU16(c.A1 + 10u, (ushort)c.V1);
                            g.WriteU8(c.A1 + 41u, (byte)c.A0);
                            g.WriteU8(c.A1 + 29u, (byte)c.A0);
                        }
                        c.A1 = g.ReadU32(c.A1);
                        if (c.A1 == 0u)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                // After the eighth call the shared tail zeroes +134 and moves to step 4. Before
                // that, the method exits and the same step runs again.
                c.V1 = g.ReadU16(c.S0 + 134u);
                c.V0 = 8u;
                if (c.V1 != c.V0)
                {
                    goto L_Exit;
                }
L_NextStepReset:
                c.V0 = g.ReadU16(c.S0 + 44u);
                g.WriteU16(c.S0 + 134u, 0);
                c.V0 = c.V0 + 1u;
L_SetStep:
                g.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L_Exit;
// Step 4. Each call writes 0 to record 0's +50, since 2148007936 + 28702 is the record base + 50.
// It then bumps +134 and destroys the entity once +48 is less than +134.
L_8019E150:
                c.V1 = g.ReadU32(c.S0 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936u;
                c.At = c.At + c.V0;
                g.WriteU16(c.At + 28702u, 0);
                c.V0 = g.ReadU16(c.S0 + 134u);
                c.V0 = c.V0 + 1u;
                g.WriteU16(c.S0 + 134u, (ushort)c.V0);
                c.V1 = g.ReadU16(c.S0 + 134u);
                c.V0 = g.ReadU16(c.S0 + 48u);
                c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 2149179816u;
                    SoTN_dre.DestroyEntity_dre(c, m);
                }
            }
L_Exit:
            c.RA = g.ReadU32(c.SP + 72u);
            c.S3 = g.ReadU32(c.SP + 68u);
            c.S2 = g.ReadU32(c.SP + 64u);
            c.S1 = g.ReadU32(c.SP + 60u);
            c.S0 = g.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }
    }
}
