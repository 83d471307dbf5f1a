/*
 * Runs one update of a step-driven entity that is passed in A0. The code saves its registers in an
 * 80-byte stack frame, reads the step at entity+44 and, for steps 0 to 4, loads a code address
 * from a table. It then maps that address to a C# handler. The message-box handlers work on the
 * entity held in S0 and share several fields: the step at +44, a frame timer at +134, a list index
 * at +100, a byte pointer at +124, and the width and height at +128 and +130. Each handler moves
 * the step forward when its work is done. The enemy handlers use S1 and pass through
 * FinishEnemyStep and RestoreEnemyFrame instead of the 80-byte epilogue.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

public static partial class ScriptFunctions_lib
{
    static void EntityMessageBox_lib_Body(CpuContext c, IMemory m)
    {
        // Every field access in this file goes through _m. Library and dispatcher calls receive
        // the raw m.
        var _m = new ScriptMemory(m, "lib", 0x801D51D8, true);
        // RestoreMessageBoxFrame reads back the slots at SP+56 to SP+72, so these offsets and the
        // 80-byte size must stay in step with it.
        c.SP -= 80;
        _m.WriteU32(c.SP + 56, c.S0);
        // The entity pointer moves into S0 so it survives the calls below. Each message-box
        // handler addresses entity fields relative to S0.
        c.S0 = c.A0;
        _m.WriteU32(c.SP + 72, c.RA);
        _m.WriteU32(c.SP + 68, c.S3);
        _m.WriteU32(c.SP + 64, c.S2);
        _m.WriteU32(c.SP + 60, c.S1);
        c.V1 = _m.ReadU16(c.S0 + 44);
        // The comparison is unsigned, so any step of 5 or more skips the table. For example, step
        // 7 gives 0, and the entity only restores its frame and returns.
        c.V0 = c.V1 < 5 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            RestoreMessageBoxFrame(c, _m);
            return;
        }
        // The table entry is at 0x801B0000 - 9572 + step*4, which is 0x801ADA9C + step*4. For step
        // 3 that is 0x801ADAA8.
        c.V0 = c.V1 << 2;
        c.At = 0x801B0000;
        c.At = c.At + c.V0;
        c.V0 = _m.ReadU32(c.At - 9572);
        // The switch uses the loaded value as a key instead of jumping to it. Known addresses run
        // the matching C# method, and all other values go to Dispatcher.Call.
        switch (c.V0)
        {
            case 0x801C82DC:
                MessageBoxInit(c, m, _m);
                break;
            case 0x801C83C0:
                MessageBoxDrawFrame(c, m, _m);
                break;
            case 0x801C859C:
                MessageBoxRenderText(c, m, _m);
                break;
            case 0x801C8674:
                MessageBoxOpen(c, m, _m);
                break;
            case 0x801C8778:
                MessageBoxClose(c, m, _m);
                break;
            // The enemy cases return without RestoreMessageBoxFrame. FinishEnemyStep unwinds a
            // 32-byte frame that holds RA, S1 and S0.
            case 0x801C8F78:
                EnemyInit(c, m, _m);
                FinishEnemyStep(c, _m);
                return;
            case 0x801C8FA8:
                EnemyLand(c, m, _m);
                FinishEnemyStep(c, _m);
                return;
            case 0x801C8FCC:
                EnemyWander(c, m, _m);
                FinishEnemyStep(c, _m);
                return;
            case 0x801C910C:
                EnemyChase(c, m, _m);
                FinishEnemyStep(c, _m);
                return;
            case 0x801C91FC:
                EnemyRecover(c, m, _m);
                FinishEnemyStep(c, _m);
                return;
            case 0x801C924C:
                EnemySummon(c, m, _m);
                FinishEnemyStep(c, _m);
                return;
            case 0x801C92D8:
                // A true result means EnemyAttack destroyed the entity, so FinishEnemyStep's
                // hitbox writes are skipped and only the frame is restored.
                if (EnemyAttack(c, m, _m))
                {
                    RestoreEnemyFrame(c, _m);
                    return;
                }
                FinishEnemyStep(c, _m);
                return;
            case 0x801C9588:
                EnemyFadeOut(c, m, _m);
                FinishEnemyStep(c, _m);
                return;
            case 0x801C95FC:
                FinishEnemyStep(c, _m);
                return;
            default:
                // Any unmatched address is called through the dispatcher, and this method returns
                // without restoring the 80-byte frame.
                Dispatcher.Call(c, m, c.V0);
                return;
        }
        // Only the message-box cases reach this line, through break.
        RestoreMessageBoxFrame(c, _m);
    }

    static void MessageBoxInit(CpuContext c, IMemory m, ScriptMemory _m)
    {
        // The address passed in A0 is the argument to InitializeEntity_lib. The call site sets RA
        // to a fixed return address first, as every call in this file does.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 2060;
        c.RA = 0x801C82EC;
        SoTN_lib.InitializeEntity_lib(c, m);
        // The flags word at +52 gets 0x10000 set and bit 0x8000000 toggled. For example,
        // 0x08000000 becomes 0x00010000.
        c.V1 = 0x10000;
        c.V0 = _m.ReadU32(c.S0 + 52);
        c.A0 = _m.ReadU16(c.S0 + 48);
        c.V0 = c.V0 | c.V1;
        c.V1 = 0x8000000;
        c.V0 = c.V0 ^ c.V1;
        _m.WriteU32(c.S0 + 52, c.V0);
        // A zero value at +48 is replaced by 0x60 (96). MessageBoxClose destroys the entity once
        // its counter at +134 exceeds this value.
        if (c.A0 == 0)
        {
            c.V0 = 0x60;
            _m.WriteU16(c.S0 + 48, (ushort)(c.V0));
        }
        // The function pointer stored at 0x80040000 - 14408 is called with A0=4 and A1=3. Its
        // result is treated as a signed 16-bit index.
        c.A0 = 4;
        c.V0 = 0x80040000;
        c.V0 = _m.ReadU32(c.V0 - 14408);
        c.A1 = 3;
        c.RA = 0x801C832C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        // A result of -1 resets the step to 0, so the next update runs this initialisation again.
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            _m.WriteU16(c.S0 + 44, 0);
            return;
        }
        // This computes index*52 as ((index*2 + index)*4 + index)*4. For index 3 that gives 156,
        // so A1 = 0x80080000 + 28652 + 156, the index's 52-byte record.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        c.V0 = _m.ReadU32(c.S0 + 52);
        c.V1 = 0x800000;
        // The index is kept at +100 so that DrawFrame, Open and Close can recompute the same
        // record address.
        _m.WriteU32(c.S0 + 100, c.A0);
        c.V0 = c.V0 | c.V1;
        _m.WriteU32(c.S0 + 52, c.V0);
        // The walk starts at the record itself and follows the first word of each node until it
        // reads 0. It writes 8 to the halfword at +50 of each node, including the record.
        if (c.A1 != 0)
        {
            c.V0 = 8;
            do
            {
                // Every loop in this file calls Interrupts.Poll on each pass.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                _m.WriteU16(c.A1 + 50, (ushort)(c.V0));
                c.A1 = _m.ReadU32(c.A1);
            } while (c.A1 != 0);
        }
        // The first two bytes at the pointer in +124 become the width (+128) and height (+130).
        // The pointer then moves past them, so RenderText starts at the text itself.
        c.A0 = _m.ReadU32(c.S0 + 124);
        c.V0 = _m.ReadU8(c.A0);
        _m.WriteU16(c.S0 + 128, (ushort)(c.V0));
        c.V0 = _m.ReadU32(c.S0 + 124);
        c.V1 = _m.ReadU8(c.A0 + 1);
        c.V0 = c.V0 + 2;
        _m.WriteU32(c.S0 + 124, c.V0);
        _m.WriteU16(c.S0 + 130, (ushort)(c.V1));
    }

    static void MessageBoxDrawFrame(CpuContext c, IMemory m, ScriptMemory _m)
    {
        // This builds four halfwords at SP+32 (0, 384, 64 and the box height) and passes their
        // address in A0 to DialogueGlyphs.Clear, with A1 to A3 set to 0.
        c.A0 = c.SP + 32;
        c.A1 = 0;
        c.A2 = 0;
        c.V0 = 384;
        _m.WriteU16(c.SP + 34, (ushort)(c.V0));
        c.V0 = 64;
        _m.WriteU16(c.SP + 32, 0);
        _m.WriteU16(c.SP + 36, (ushort)(c.V0));
        c.V0 = _m.ReadU16(c.S0 + 130);
        c.A3 = 0;
        _m.WriteU16(c.SP + 38, (ushort)(c.V0));
        c.RA = 0x801C83F0;
        DialogueGlyphs.Clear(c, _m);
        // This recomputes the 52-byte record from the index at +100, as MessageBoxInit does.
        c.V1 = _m.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A1 = c.V0 + c.V1;
        c.A2 = 0;
        if (c.A1 != 0)
        {
            c.A0 = 128;
            // A2 counts nodes. Node 0 is the record itself, node 1 is the first linked node, and
            // the later nodes take the final branch.
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = 3;
                if (c.A2 == 0)
                {
                    // Node 0 is centred on the entity. Its x is entity x (+2) minus width/2, and
                    // its y is entity y (+6) minus height/2. For x=160 and width 64 that gives
                    // x=128, and the width and height bytes are copied to +24 and +25.
                    c.V0 = 6;
                    _m.WriteU8(c.A1 + 7, (byte)(c.V0));
                    c.V0 = 16;
                    _m.WriteU16(c.A1 + 26, (ushort)(c.V0));
                    c.V0 = _m.ReadU16(c.S0 + 128);
                    c.V1 = _m.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    _m.WriteU16(c.A1 + 8, (ushort)(c.V1));
                    c.V0 = _m.ReadU16(c.S0 + 130);
                    c.V1 = _m.ReadU16(c.S0 + 6);
                    _m.WriteU8(c.A1 + 12, 0);
                    _m.WriteU8(c.A1 + 13, (byte)(c.A0));
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    _m.WriteU16(c.A1 + 10, (ushort)(c.V1));
                    c.V0 = _m.ReadU8(c.S0 + 128);
                    _m.WriteU8(c.A1 + 24, (byte)(c.V0));
                    c.V1 = _m.ReadU8(c.S0 + 130);
                    c.V0 = 417;
                    _m.WriteU16(c.A1 + 14, (ushort)(c.V0));
                    c.V0 = 509;
                    _m.WriteU16(c.A1 + 38, (ushort)(c.V0));
                    c.V0 = 8;
                    _m.WriteU16(c.A1 + 50, (ushort)(c.V0));
                    _m.WriteU8(c.A1 + 25, (byte)(c.V1));
                }
                else
                {
                    // The four x halfwords are set at +8 and +32 to left-4 and at +20 and +44 to
                    // right+4. For x=160 and width 64 they span 124 to 196. All twelve bytes in
                    // the +4 to +6, +16 to +18, +28 to +30 and +40 to +42 groups are cleared
                    // before one set is raised to 128.
                    _m.WriteU8(c.A1 + 7, (byte)(c.V0));
                    c.V1 = _m.ReadU16(c.S0 + 128);
                    c.V0 = _m.ReadU16(c.S0 + 2);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4;
                    _m.WriteU16(c.A1 + 32, (ushort)(c.V0));
                    _m.WriteU16(c.A1 + 8, (ushort)(c.V0));
                    c.V1 = _m.ReadU16(c.S0 + 128);
                    c.V0 = _m.ReadU16(c.S0 + 2);
                    _m.WriteU8(c.A1 + 40, 0);
                    _m.WriteU8(c.A1 + 28, 0);
                    _m.WriteU8(c.A1 + 16, 0);
                    _m.WriteU8(c.A1 + 4, 0);
                    _m.WriteU8(c.A1 + 41, 0);
                    _m.WriteU8(c.A1 + 29, 0);
                    _m.WriteU8(c.A1 + 17, 0);
                    _m.WriteU8(c.A1 + 5, 0);
                    _m.WriteU8(c.A1 + 42, 0);
                    _m.WriteU8(c.A1 + 30, 0);
                    _m.WriteU8(c.A1 + 18, 0);
                    _m.WriteU8(c.A1 + 6, 0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4;
                    _m.WriteU16(c.A1 + 44, (ushort)(c.V0));
                    _m.WriteU16(c.A1 + 20, (ushort)(c.V0));
                    c.V0 = 1;
                    // Node 1 takes y = top-4 and sets the bytes at +6, +18, +30 and +42 to 128.
                    // Each later node takes y = bottom+4 and sets +5, +17, +29 and +41 instead.
                    // All four y halfwords receive the same value.
                    if (c.A2 == c.V0)
                    {
                        c.V1 = _m.ReadU16(c.S0 + 130);
                        c.V0 = _m.ReadU16(c.S0 + 6);
                        _m.WriteU8(c.A1 + 42, (byte)(c.A0));
                        _m.WriteU8(c.A1 + 30, (byte)(c.A0));
                        _m.WriteU8(c.A1 + 18, (byte)(c.A0));
                        _m.WriteU8(c.A1 + 6, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4;
                    }
                    else
                    {
                        c.V1 = _m.ReadU16(c.S0 + 130);
                        c.V0 = _m.ReadU16(c.S0 + 6);
                        _m.WriteU8(c.A1 + 41, (byte)(c.A0));
                        _m.WriteU8(c.A1 + 29, (byte)(c.A0));
                        _m.WriteU8(c.A1 + 17, (byte)(c.A0));
                        _m.WriteU8(c.A1 + 5, (byte)(c.A0));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4;
                    }
                    _m.WriteU16(c.A1 + 46, (ushort)(c.V0));
                    _m.WriteU16(c.A1 + 34, (ushort)(c.V0));
                    _m.WriteU16(c.A1 + 22, (ushort)(c.V0));
                    _m.WriteU16(c.A1 + 10, (ushort)(c.V0));
                    c.V0 = 0x1FC;
                    _m.WriteU16(c.A1 + 38, (ushort)(c.V0));
                    c.V0 = 0x11;
                    _m.WriteU16(c.A1 + 50, (ushort)(c.V0));
                }
                c.A1 = _m.ReadU32(c.A1);
                if (c.A1 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        // The step advances after one pass, so the frame is built only once.
        c.V0 = _m.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        _m.WriteU16(c.S0 + 44, (ushort)(c.V0));
    }

    static void MessageBoxRenderText(CpuContext c, IMemory m, ScriptMemory _m)
    {
        // The buffer size is (width/2)*height bytes, computed as a signed product in LO/HI. For
        // width 64 and height 16, 512 bytes starting at 0x80080000 - 4124 are cleared.
        c.V0 = _m.ReadU16(c.S0 + 128);
        c.V1 = _m.ReadU16(c.S0 + 130);
        c.V0 = c.V0 >> 1;
        long product = (long)(int)c.V0 * (int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.S2 = 0x80080000;
        c.S2 = c.S2 - 4124;
        c.S1 = c.S2;
        c.A0 = _m.ReadU32(c.S0 + 124);
        c.A2 = 0;
        c.V0 = c.LO;
        // The halfword at SP+40 is a per-line counter. Its address is handed to BlitChar_lib in A1
        // and it is reset on each line break.
        _m.WriteU16(c.SP + 40, 0);
        // A product of zero or less, such as a height of 0, skips the clearing loop.
        if ((int)c.V0 > 0)
        {
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                _m.WriteU8(c.S1, 0);
                c.V0 = _m.ReadU16(c.S0 + 128);
                c.V1 = _m.ReadU16(c.S0 + 130);
                c.V0 = c.V0 >> 1;
                // The product is recomputed on each pass from the current width and height, and
                // the loop runs until A2 reaches it.
                product = (long)(int)c.V0 * (int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.A2 = c.A2 + 1;
                c.V0 = c.LO;
                c.V0 = (int)c.A2 < (int)c.V0 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1;
            // S1 returns to the start of the buffer before text is drawn.
            c.S1 = c.S2;
        }
        // S3 holds code 1, the line-break byte. Byte 0 ends the text.
        c.S3 = 1;
        while (true)
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = _m.ReadU8(c.A0);
            c.A1 = 0;
            if (c.V0 == 0)
            {
                break;
            }
            c.A1 = c.SP + 40;
            // A line break skips the byte, clears the counter and sets S1 to the buffer start plus
            // width*8. With width/2 bytes per row this is 16 rows down. It is the same address for
            // every code 1, so each later break also restarts there.
            if (c.V0 == c.S3)
            {
                c.V0 = _m.ReadU16(c.S0 + 128);
                c.A0 = c.A0 + 1;
                _m.WriteU16(c.SP + 40, 0);
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            // BlitChar_lib receives the text pointer, the counter address, the destination in S1
            // and the row length width/2. Its returned V0 becomes the next text pointer.
            c.A3 = _m.ReadU16(c.S0 + 128);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 0x801C863C;
            SoTN_lib.BlitChar_lib(c, m);
            c.A0 = c.V0;
        }
        // A1 is still 0 from the loop's last pass. LoadTPage receives the buffer in A0, 0 in A2
        // and A3, and 384, the width and the height as stack words at SP+16, +20 and +24.
        c.A0 = c.S2;
        c.V0 = 384;
        _m.WriteU32(c.SP + 16, c.V0);
        c.V0 = _m.ReadU16(c.S0 + 128);
        c.A2 = 0;
        _m.WriteU32(c.SP + 20, c.V0);
        c.V0 = _m.ReadU16(c.S0 + 130);
        c.A3 = 0;
        _m.WriteU32(c.SP + 24, c.V0);
        c.RA = 0x801C866C;
        SoTN_main.LoadTPage(c, m);
        MessageBoxNextStep(c, _m);
    }

    static void MessageBoxOpen(CpuContext c, IMemory m, ScriptMemory _m)
    {
        // The timer is incremented before use, so the first open frame uses 1 and the eighth uses
        // 8.
        c.V0 = _m.ReadU16(c.S0 + 134);
        c.V1 = _m.ReadU32(c.S0 + 100);
        c.V0 = c.V0 + 1;
        _m.WriteU16(c.S0 + 134, (ushort)(c.V0));
        // The walk starts from the first word of the record. Its first node is therefore the one
        // DrawFrame treated as node 1, not the record itself.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A1 = _m.ReadU32(c.At + 28652);
        c.A2 = 0;
        if (c.A1 != 0)
        {
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = _m.ReadU16(c.S0 + 130);
                c.V1 = _m.ReadU16(c.S0 + 134);
                c.V0 = c.V0 + 8;
                // The offset is (height+8)*timer/8, with 7 added when the product is negative so
                // the signed shift rounds toward zero. For height 16 this gives 3 at timer 1 and
                // 24 at timer 8.
                long product = (long)(int)c.V0 * (int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 7;
                }
                c.V0 = (uint)((int)c.V0 >> 3);
                if (c.A2 == 0)
                {
                    // The first node's halfwords at +34 and +46 become its +10 value plus the
                    // offset, and its bytes at +6 and +18 drop by 16.
                    c.V1 = _m.ReadU16(c.A1 + 10);
                    c.A0 = _m.ReadU8(c.A1 + 18);
                    c.V1 = c.V1 + c.V0;
                    c.A0 = c.A0 - 16;
                    _m.WriteU16(c.A1 + 46, (ushort)(c.V1));
                    _m.WriteU16(c.A1 + 34, (ushort)(c.V1));
                    _m.WriteU8(c.A1 + 18, (byte)(c.A0));
                    _m.WriteU8(c.A1 + 6, (byte)(c.A0));
                }
                else
                {
                    // Each later node's halfwords at +10 and +22 become its +34 value minus the
                    // offset, and its bytes at +29 and +41 drop by 16.
                    c.V1 = _m.ReadU16(c.A1 + 34);
                    c.A0 = _m.ReadU8(c.A1 + 41);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 16;
                    _m.WriteU16(c.A1 + 22, (ushort)(c.V1));
                    _m.WriteU16(c.A1 + 10, (ushort)(c.V1));
                    _m.WriteU8(c.A1 + 41, (byte)(c.A0));
                    _m.WriteU8(c.A1 + 29, (byte)(c.A0));
                }
                c.A1 = _m.ReadU32(c.A1);
                if (c.A1 == 0)
                {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        c.V1 = _m.ReadU16(c.S0 + 134);
        c.V0 = 8;
        // Opening lasts exactly 8 updates. On the eighth, MessageBoxNextStep clears the timer and
        // advances to the close step.
        if (c.V1 != c.V0)
        {
            return;
        }
        MessageBoxNextStep(c, _m);
    }

    static void MessageBoxClose(CpuContext c, IMemory m, ScriptMemory _m)
    {
        c.V1 = _m.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        // The offset 28702 is the record base plus 50, so this clears the halfword at +50 of the
        // record, which Init set to 8 and DrawFrame to 0x11.
        _m.WriteU16(c.At + 28702, 0);
        c.V0 = _m.ReadU16(c.S0 + 134);
        c.V0 = c.V0 + 1;
        _m.WriteU16(c.S0 + 134, (ushort)(c.V0));
        c.V1 = _m.ReadU16(c.S0 + 134);
        c.V0 = _m.ReadU16(c.S0 + 48);
        // The entity is destroyed once the counter exceeds +48. With the default of 96, that
        // happens on the 97th close update, because the counter starts at 0.
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
            c.RA = 0x801C87D0;
            SoTN_lib.DestroyEntity_lib(c, m);
        }
    }

    static void MessageBoxNextStep(CpuContext c, ScriptMemory _m)
    {
        // The step handlers that end here share this routine, which resets the per-step timer at
        // +134 to 0 and advances the step at +44.
        c.V0 = _m.ReadU16(c.S0 + 44);
        _m.WriteU16(c.S0 + 134, 0);
        c.V0 = c.V0 + 1;
        _m.WriteU16(c.S0 + 44, (ushort)(c.V0));
    }

    static void RestoreMessageBoxFrame(CpuContext c, ScriptMemory _m)
    {
        // These offsets mirror the prologue's saves at SP+56 to SP+72 and undo its 80-byte stack
        // adjustment.
        c.RA = _m.ReadU32(c.SP + 72);
        c.S3 = _m.ReadU32(c.SP + 68);
        c.S2 = _m.ReadU32(c.SP + 64);
        c.S1 = _m.ReadU32(c.SP + 60);
        c.S0 = _m.ReadU32(c.SP + 56);
        c.SP += 80;
    }

    static void EnemyInit(CpuContext c, IMemory m, ScriptMemory _m)
    {
        // Every enemy handler addresses its entity through S1. This one initialises the entity,
        // writes 1 and 4 to the halfwords at +16 and +18, and selects step 2.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 2156;
        c.RA = 0x801C8F88;
        SoTN_lib.InitializeEntity_lib(c, m);
        c.A0 = 2;
        c.V0 = 1;
        _m.WriteU16(c.S1 + 16, (ushort)(c.V0));
        c.V0 = 4;
        _m.WriteU16(c.S1 + 18, (ushort)(c.V0));
        c.RA = 0x801C8FA0;
        SoTN_lib.SetStep_lib(c, m);
    }

    static void EnemyLand(CpuContext c, IMemory m, ScriptMemory _m)
    {
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 10004;
        c.RA = 0x801C8FB8;
        SoTN_lib.UnkCollisionFunc3_lib(c, m);
        // Only bit 0 of UnkCollisionFunc3_lib's result is tested. When it is set, the enemy moves
        // to step 1.
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
            EnemySetStepOne(c, m);
        }
    }

    static void EnemyWander(CpuContext c, IMemory m, ScriptMemory _m)
    {
        // The halfword at +46 is a sub-step. On the first pass the timer at +128 is set to 0x80
        // and the sub-step becomes 1, so this setup runs once.
        c.V0 = _m.ReadU16(c.S1 + 46);
        c.V1 = 0x80;
        if (c.V0 == 0)
        {
            c.V0 = _m.ReadU16(c.S1 + 46);
            _m.WriteU16(c.S1 + 128, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            _m.WriteU16(c.S1 + 46, (ushort)(c.V0));
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 10028;
        c.A1 = c.S1;
        c.RA = 0x801C8FFC;
        SoTN_lib.AnimateEntity_lib(c, m);
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 10020;
        c.RA = 0x801C900C;
        SoTN_lib.UnkCollisionFunc2_lib(c, m);
        c.V0 = _m.ReadU16(c.S1 + 20);
        // The velocity at +8 is 0x6000 when the facing flag at +20 is set and 0xFFFFA000 (-0x6000)
        // otherwise.
        if (c.V0 != 0)
        {
            c.V0 = 0x6000;
        }
        else
        {
            c.V0 = 0xFFFFA000U;
        }
        _m.WriteU32(c.S1 + 8, c.V0);
        c.V0 = _m.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        _m.WriteU16(c.S1 + 128, (ushort)(c.V0));
        // The shift tests only the low 16 bits of the decremented timer. When it hits 0, the timer
        // is reloaded with 128 and the facing flag flips, which reverses direction every 128
        // updates.
        c.V0 = c.V0 << 16;
        c.V1 = 0x80;
        if (c.V0 == 0)
        {
            c.V0 = _m.ReadU16(c.S1 + 20);
            _m.WriteU16(c.S1 + 128, (ushort)(c.V1));
            c.V0 = c.V0 ^ 1;
            _m.WriteU16(c.S1 + 20, (ushort)(c.V0));
        }
        c.RA = 0x801C9058;
        SoTN_lib.Random_lib(c, m);
        // A masked result of 0 occurs for one value in 64. The spawned entity takes id 29 in A0
        // and is offset 16 on x, toward the facing direction, and 12 down on y.
        c.V0 = c.V0 & 0x3F;
        if (c.V0 == 0)
        {
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801C9074;
            SoTN_lib.AllocEntity_lib(c, m);
            c.S0 = c.V0;
            c.A0 = 29;
            if (c.S0 != 0)
            {
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801C908C;
                SoTN_lib.CreateEntityFromEntity_lib(c, m);
                c.V0 = _m.ReadU16(c.S1 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = _m.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 + 16;
                }
                else
                {
                    c.V0 = _m.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 - 16;
                }
                _m.WriteU16(c.S0 + 2, (ushort)(c.V0));
                c.V0 = _m.ReadU16(c.S0 + 6);
                c.V0 = c.V0 + 12;
                _m.WriteU16(c.S0 + 6, (ushort)(c.V0));
            }
        }
        c.RA = 0x801C90D0;
        // Bit 0 of this call's result replaces S0, which no longer holds the spawned entity. The
        // code continues only if that bit equals the halfword at 0x80070000 + 13292.
        Dispatcher.Call(c, m, 0x801C29A4);
        c.V1 = 0x80070000;
        c.V1 = _m.ReadU16(c.V1 + 13292);
        c.S0 = c.V0 & 1;
        if (c.V1 != c.S0)
        {
            return;
        }
        c.RA = 0x801C90EC;
        SoTN_lib.GetDistanceToPlayerX_lib(c, m);
        // The signed distance must be below 128. The enemy then faces the opposite of the returned
        // bit and moves to step 3.
        c.V0 = (int)c.V0 < 128 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.S0 ^ 1;
            return;
        }
        c.V0 = c.S0 ^ 1;
        _m.WriteU16(c.S1 + 20, (ushort)(c.V0));
        c.A0 = 3;
        c.RA = 0x801C9104;
        SoTN_lib.SetStep_lib(c, m);
    }

    static void EnemyChase(CpuContext c, IMemory m, ScriptMemory _m)
    {
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 10172;
        c.A1 = c.S1;
        c.RA = 0x801C911C;
        SoTN_lib.AnimateEntity_lib(c, m);
        // The facing is refreshed only when AnimateEntity_lib returns 0.
        if (c.V0 == 0)
        {
            c.RA = 0x801C912C;
            Dispatcher.Call(c, m, 0x801C29A4);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            _m.WriteU16(c.S1 + 20, (ushort)(c.V0));
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 10020;
        c.RA = 0x801C9148;
        SoTN_lib.UnkCollisionFunc2_lib(c, m);
        c.V0 = _m.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            c.V0 = 0xC000;
        }
        else
        {
            // 0xFFFF0000 | 0x4000 is 0xFFFF4000, or -0xC000, which mirrors the 0xC000 used for the
            // other facing.
            c.V0 = 0xFFFF0000U;
            c.V0 = c.V0 | 0x4000;
        }
        _m.WriteU32(c.S1 + 8, c.V0);
        c.RA = 0x801C9168;
        SoTN_lib.Random_lib(c, m);
        c.V0 = c.V0 & 0x3F;
        if (c.V0 == 0)
        {
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801C9184;
            SoTN_lib.AllocEntity_lib(c, m);
            c.S0 = c.V0;
            c.A0 = 29;
            if (c.S0 != 0)
            {
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801C919C;
                SoTN_lib.CreateEntityFromEntity_lib(c, m);
                c.V0 = _m.ReadU16(c.S1 + 20);
                // Chasing uses the same one-in-64 spawn as wandering, but with an x offset of 18
                // instead of 16.
                if (c.V0 != 0)
                {
                    c.V0 = _m.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 + 18;
                }
                else
                {
                    c.V0 = _m.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 - 18;
                }
                _m.WriteU16(c.S0 + 2, (ushort)(c.V0));
                c.V0 = _m.ReadU16(c.S0 + 6);
                c.V0 = c.V0 + 12;
                _m.WriteU16(c.S0 + 6, (ushort)(c.V0));
            }
        }
        c.RA = 0x801C91E0;
        SoTN_lib.GetDistanceToPlayerX_lib(c, m);
        // A signed distance below 40 moves the enemy to step 4.
        c.V0 = (int)c.V0 < 40 ? 1u : 0u;
        if (c.V0 == 0)
        {
            return;
        }
        c.A0 = 4;
        c.RA = 0x801C91F4;
        SoTN_lib.SetStep_lib(c, m);
    }

    static void EnemyRecover(CpuContext c, IMemory m, ScriptMemory _m)
    {
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 10044;
        c.A1 = c.S1;
        c.RA = 0x801C920C;
        SoTN_lib.AnimateEntity_lib(c, m);
        c.S0 = c.V0;
        // Bit 0x80 of the animation result plays sound 1547, but only when the halfword at +80
        // equals 10. A result of 0 returns the enemy to step 1.
        c.V0 = c.S0 & 0x80;
        if (c.V0 != 0)
        {
            c.V0 = 10;
            c.V1 = _m.ReadU16(c.S1 + 80);
            if (c.V1 == c.V0)
            {
                c.A0 = 1547;
                c.RA = 0x801C9234;
                SoTN_lib.PlaySfxPositional_lib(c, m);
            }
        }
        else
        {
            c.V0 = 10;
        }
        if (c.S0 == 0)
        {
            EnemySetStepOne(c, m);
        }
    }

    static void EnemySetStepOne(CpuContext c, IMemory m)
    {
        c.A0 = 1;
        c.RA = 0x801C9244;
        SoTN_lib.SetStep_lib(c, m);
    }

    static void EnemySummon(CpuContext c, IMemory m, ScriptMemory _m)
    {
        c.V0 = _m.ReadU16(c.S1 + 46);
        // The spawn runs only while the sub-step is 0. The sub-step is incremented even when
        // AllocEntity_lib returns 0, so no retry happens.
        if (c.V0 == 0)
        {
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801C926C;
            SoTN_lib.AllocEntity_lib(c, m);
            c.S0 = c.V0;
            c.A0 = 30;
            if (c.S0 != 0)
            {
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801C9284;
                SoTN_lib.CreateEntityFromEntity_lib(c, m);
                c.RA = 0x801C928C;
                // The spawned id-30 entity takes bit 0 of this call's result as its +20 flag.
                Dispatcher.Call(c, m, 0x801C29A4);
                c.V0 = c.V0 & 1;
                _m.WriteU16(c.S0 + 20, (ushort)(c.V0));
            }
            c.V0 = _m.ReadU16(c.S1 + 46);
            c.V0 = c.V0 + 1;
            _m.WriteU16(c.S1 + 46, (ushort)(c.V0));
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 10080;
        c.A1 = c.S1;
        c.RA = 0x801C92B4;
        SoTN_lib.AnimateEntity_lib(c, m);
        // While the animation reports nonzero the enemy stays in this step. When it finishes, step
        // 1 is set and the sub-step at +46 is incremented again.
        if (c.V0 != 0)
        {
            return;
        }
        c.A0 = 1;
        c.RA = 0x801C92C4;
        SoTN_lib.SetStep_lib(c, m);
        c.V0 = _m.ReadU16(c.S1 + 46);
        c.V0 = c.V0 + 1;
        _m.WriteU16(c.S1 + 46, (ushort)(c.V0));
    }

    // Returns true when the entity was destroyed and the hitbox update is skipped.
    static bool EnemyAttack(CpuContext c, IMemory m, ScriptMemory _m)
    {
        // On the first pass the function pointer at 0x80040000 - 14408 is called with A0=4 and
        // A1=20, the same allocator pattern as MessageBoxInit with a different count.
        c.V0 = _m.ReadU16(c.S1 + 46);
        c.A0 = 4;
        if (c.V0 == 0)
        {
            c.V0 = 0x80040000;
            c.V0 = _m.ReadU32(c.V0 - 14408);
            c.A1 = 20;
            c.RA = 0x801C92FC;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            // A result of -1 destroys this entity and returns true, so the caller skips
            // FinishEnemyStep.
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                c.A0 = c.S1;
                c.RA = 0x801C9318;
                SoTN_lib.DestroyEntity_lib(c, m);
                return true;
            }
            // This stores the index at +100 and the record address (index*52 + 0x80080000 + 28652)
            // at +124, sets flag 0x800000 in +52 and bumps the sub-step, so the setup runs once.
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.A0 = _m.ReadU16(c.S1 + 46);
            c.V0 = _m.ReadU32(c.S1 + 52);
            c.V1 = 0x800000;
            _m.WriteU32(c.S1 + 100, c.A1);
            _m.WriteU32(c.S1 + 124, c.S0);
            c.A0 = c.A0 + 1;
            c.V0 = c.V0 | c.V1;
            _m.WriteU32(c.S1 + 52, c.V0);
            _m.WriteU16(c.S1 + 46, (ushort)(c.A0));
        }
        c.V0 = _m.ReadU16(c.S1 + 80);
        // While the halfword at +80 is below 13, a new id-30 entity with sound 1865 is spawned
        // whenever the low three bits of the word at 0x80040000 - 13928 are 0. The byte at +132
        // alternates between spawns.
        c.V0 = c.V0 < 13 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = 0x80040000;
            c.V0 = _m.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 7;
            if (c.V0 == 0)
            {
                c.A0 = 1865;
                c.RA = 0x801C9394;
                SoTN_lib.PlaySfxPositional_lib(c, m);
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801C93A4;
                SoTN_lib.AllocEntity_lib(c, m);
                c.S0 = c.V0;
                c.A0 = 30;
                if (c.S0 != 0)
                {
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801C93BC;
                    SoTN_lib.CreateEntityFromEntity_lib(c, m);
                    c.V0 = _m.ReadU8(c.S1 + 132);
                    _m.WriteU16(c.S0 + 20, (ushort)(c.V0));
                    c.V0 = _m.ReadU16(c.S1 + 20);
                    if (c.V0 != 0)
                    {
                        c.V0 = _m.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 - 4;
                    }
                    else
                    {
                        c.V0 = _m.ReadU16(c.S0 + 2);
                        c.V0 = c.V0 + 4;
                    }
                    _m.WriteU16(c.S0 + 2, (ushort)(c.V0));
                    c.V0 = _m.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 + 4;
                    _m.WriteU16(c.S0 + 6, (ushort)(c.V0));
                }
                c.V0 = _m.ReadU8(c.S1 + 132);
                c.V0 = c.V0 ^ 1;
                _m.WriteU8(c.S1 + 132, (byte)(c.V0));
            }
            // The counter at +128 is held at 0 in this phase. When the branch first switches to
            // the else path it reads 0 and plays sound 1865 once, then counts upward.
            _m.WriteU16(c.S1 + 128, 0);
        }
        else
        {
            c.V0 = (uint)(short)_m.ReadU16(c.S1 + 128);
            if (c.V0 == 0)
            {
                c.A0 = 1865;
                c.RA = 0x801C9434;
                SoTN_lib.PlaySfxPositional_lib(c, m);
            }
            c.V0 = _m.ReadU16(c.S1 + 128);
            c.V1 = 0x80040000;
            c.V1 = _m.ReadU32(c.V1 - 13928);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 & 3;
            _m.WriteU16(c.S1 + 128, (ushort)(c.V0));
            // When the low two bits of the same word are 0, the list at +124 is searched with
            // A1=2. A found node is passed to UnkPolyFunc2_lib, and the +132 byte is copied to +40
            // of the node that its first word points to.
            if (c.V1 == 0)
            {
                c.A0 = _m.ReadU32(c.S1 + 124);
                c.A1 = 2;
                c.RA = 0x801C945C;
                SoTN_lib.FindFirstUnkPrim2_lib(c, m);
                c.S0 = c.V0;
                if (c.S0 != 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801C9470;
                    SoTN_lib.UnkPolyFunc2_lib(c, m);
                    c.V1 = _m.ReadU32(c.S0);
                    c.V0 = _m.ReadU8(c.S1 + 132);
                    _m.WriteU8(c.V1 + 40, (byte)(c.V0));
                }
                c.V0 = _m.ReadU8(c.S1 + 132);
                c.V0 = c.V0 ^ 1;
                _m.WriteU8(c.S1 + 132, (byte)(c.V0));
            }
        }
        c.V0 = _m.ReadU32(c.S1 + 52);
        c.V1 = 0x800000;
        c.V0 = c.V0 & c.V1;
        // When flag 0x800000 is set, the list at +124 is walked, and func_801C53AC_lib is called
        // for each node with bit 3 of byte +43 set.
        if (c.V0 != 0)
        {
            c.S0 = _m.ReadU32(c.S1 + 124);
            if (c.S0 != 0)
            {
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = _m.ReadU8(c.S0 + 43);
                    c.V0 = c.V0 & 8;
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801C94D0;
                        SoTN_lib.func_801C53AC_lib(c, m);
                    }
                    c.S0 = _m.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 10100;
        c.A1 = c.S1;
        c.RA = 0x801C94F0;
        SoTN_lib.AnimateEntity_lib(c, m);
        // A nonzero animation result means the attack is still playing, and false is returned
        // without advancing.
        if (c.V0 != 0)
        {
            return false;
        }
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801C9508;
        SoTN_lib.AllocEntity_lib(c, m);
        c.S0 = c.V0;
        c.A0 = 2;
        // The finishing spawn takes id 2, has +48 set to 2, is placed 16 lower and shifts x by 8,
        // opposite to the id-30 spawns' direction.
        if (c.S0 != 0)
        {
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801C9520;
            SoTN_lib.CreateEntityFromEntity_lib(c, m);
            c.V0 = _m.ReadU16(c.S0 + 6);
            c.V1 = 2;
            _m.WriteU16(c.S0 + 48, (ushort)(c.V1));
            c.V0 = c.V0 + 16;
            _m.WriteU16(c.S0 + 6, (ushort)(c.V0));
            c.V0 = _m.ReadU16(c.S1 + 20);
            if (c.V0 != 0)
            {
                c.V0 = _m.ReadU16(c.S0 + 2);
                c.V0 = c.V0 - 8;
            }
            else
            {
                c.V0 = _m.ReadU16(c.S0 + 2);
                c.V0 = c.V0 + 8;
            }
            _m.WriteU16(c.S0 + 2, (ushort)(c.V0));
        }
        c.A0 = 1683;
        c.V0 = 64;
        // The value 64 at +128 is the countdown EnemyFadeOut runs. The halfword at +86 is cleared
        // before the step advances.
        _m.WriteU16(c.S1 + 128, (ushort)(c.V0));
        _m.WriteU16(c.S1 + 86, 0);
        c.RA = 0x801C9574;
        SoTN_lib.PlaySfxPositional_lib(c, m);
        c.V0 = _m.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        _m.WriteU16(c.S1 + 44, (ushort)(c.V0));
        return false;
    }

    static void EnemyFadeOut(CpuContext c, IMemory m, ScriptMemory _m)
    {
        c.V0 = _m.ReadU32(c.S1 + 52);
        c.V1 = 0x800000;
        c.V0 = c.V0 & c.V1;
        // This is the same flagged list walk as in EnemyAttack, repeated while the enemy fades.
        if (c.V0 != 0)
        {
            c.S0 = _m.ReadU32(c.S1 + 124);
            if (c.S0 != 0)
            {
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = _m.ReadU8(c.S0 + 43);
                    c.V0 = c.V0 & 8;
                    if (c.V0 != 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801C95C8;
                        SoTN_lib.func_801C53AC_lib(c, m);
                    }
                    c.S0 = _m.ReadU32(c.S0);
                } while (c.S0 != 0);
            }
        }
        c.V0 = _m.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        _m.WriteU16(c.S1 + 128, (ushort)(c.V0));
        // Only the low 16 bits are tested. Starting from 64, the entity is destroyed on the 64th
        // fade update.
        c.V0 = c.V0 << 16;
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
            c.RA = 0x801C95FC;
            SoTN_lib.DestroyEntity_lib(c, m);
        }
    }

    static void FinishEnemyStep(CpuContext c, ScriptMemory _m)
    {
        c.V0 = _m.ReadU16(c.S1 + 86);
        // The unsigned comparison after subtracting 11 passes only when +86 is 11 or 12. For
        // example, 5 - 11 wraps to a large value and fails.
        c.V0 = c.V0 - 11;
        c.V0 = c.V0 < 2 ? 1u : 0u;
        if (c.V0 != 0)
        {
            // In that state the bytes at +70 and +71 become 18 and 12. The value 0xFFFFFFF4 is
            // written to both +16 and +18, so each holds -12.
            c.V0 = 0x12;
            _m.WriteU8(c.S1 + 70, (byte)(c.V0));
            c.V0 = 0xC;
            _m.WriteU8(c.S1 + 71, (byte)(c.V0));
            c.V0 = 0xFFFFFFF4U;
            _m.WriteU16(c.S1 + 16, (ushort)(c.V0));
        }
        else
        {
            // Otherwise the bytes become 4 and 22, with 1 at +16 and 4 at +18.
            c.V0 = 4;
            _m.WriteU8(c.S1 + 70, (byte)(c.V0));
            c.V0 = 0x16;
            _m.WriteU8(c.S1 + 71, (byte)(c.V0));
            c.V0 = 1;
            _m.WriteU16(c.S1 + 16, (ushort)(c.V0));
            c.V0 = 4;
        }
        _m.WriteU16(c.S1 + 18, (ushort)(c.V0));
        RestoreEnemyFrame(c, _m);
    }

    static void RestoreEnemyFrame(CpuContext c, ScriptMemory _m)
    {
        // This reloads RA, S1 and S0 from SP+24, +20 and +16 and releases 32 bytes. Only the enemy
        // paths use it.
        c.RA = _m.ReadU32(c.SP + 24);
        c.S1 = _m.ReadU32(c.SP + 20);
        c.S0 = _m.ReadU32(c.SP + 16);
        c.SP += 32;
    }
}
