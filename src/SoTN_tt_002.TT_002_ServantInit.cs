/*
 * Sets up and then drives two servant entities in emulated RAM, working on a CpuContext register
 * file and PSMemory as PSX MIPS code would. TT_002_ServantInit takes a mode in A0. Mode 3 only
 * raises an event. Other modes upload a 256-halfword row with LoadImage, place the entity at
 * 0x800736C8 and a second one 0xBC bytes later, and call the routine whose address is stored at
 * 0x8003C874 once for each. TT_002_UpdateServantDefault is the per-entity step: it makes that same
 * call, works out a target point, and steers the entity toward it according to its state halfword
 * at +0x2C. It ends with event, ability and animation calls, and both methods share scratch words
 * between 0x801792DC and 0x80179340.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_tt_002
{
    /*
     * PSX: TT_002_ServantInit
     */
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TT_002_ServantInit(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.V0 = 0x80070000;
        // Copies the word at 0x8006CBC4 into scratch 0x801792DC before anything else, so this
        // happens in every mode, mode 3 included.
        c.V0 = ram.ReadU32(c.V0 - 0x343C);
        // Opens a 0x28-byte frame: S0 at +0x18, S1 at +0x1C, S2 at +0x20 and RA at +0x24. L1
        // reloads them, so every exit must pass through L1.
        c.SP -= 0x28;
        ram.WriteU32(c.SP + 0x18, c.S0);
        // S0 keeps the mode for the later mode-1 checks, because A0 is reused as a call argument.
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 0x24, c.RA);
        ram.WriteU32(c.SP + 0x20, c.S2);
        ram.WriteU32(c.SP + 0x1C, c.S1);
        c.At = 0x80180000;
        ram.WriteU32(c.At - 0x6D24, c.V0);
        c.V0 = 0x1;
        // Modes 1 and 3 both call ProcessEvent_tt_002 with A0 = 0 and A1 = 1; any other mode jumps
        // straight to the setup at L0.
        if (c.S0 == c.V0)
        {
            c.A0 = 0;
        }
        else
        {
            c.A0 = 0;
            c.V0 = 0x3;
            if (c.S0 != c.V0)
            {
                goto L0;
            }
        }
        c.A1 = 0x1;
        c.RA = 0x80174730;

        ProcessEvent_tt_002(c, m);
        // Mode 3 stops after the event and skips all entity setup.
        c.V0 = 0x3;
        if (c.S0 == c.V0)
        {
            goto L1;
        }
        // Copies 256 halfwords from 0x801722E8 to 0x8006F3CC. A0 counts the writes and the loop
        // leaves once it reaches 256, so exactly 512 bytes move.
        L0:
        c.V1 = 0x80070000;
        c.V1 = c.V1 - 0xC34;
        c.A1 = 0x80170000;
        c.A1 = c.A1 + 0x22E8;
        c.A0 = 0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = ram.ReadU16(c.A1 + 0);
            c.A1 = c.A1 + 0x2;
            c.A0 = c.A0 + 0x1;
            ram.WriteU16(c.V1 + 0, (ushort)(c.V0 & 0XFFFF));
            c.V0 = (uint)((int)c.A0 < 256 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V1 = c.V1 + 0x2;
        }
        c.V1 = c.V1 + 0x2;
        // Builds a RECT at SP+0x10 in libgpu order x, y, w, h = 0, 0xF4, 0x100, 1, so LoadImage
        // gets one row 256 wide taken from the buffer just filled.
        c.A0 = c.SP + 0x10;
        c.A1 = 0x80070000;
        c.A1 = c.A1 - 0xC34;
        c.V0 = 0x100;
        ram.WriteU16(c.SP + 0x14, (ushort)(c.V0 & 0XFFFF));
        c.V0 = 0x1;
        ram.WriteU16(c.SP + 0x16, (ushort)(c.V0 & 0XFFFF));
        c.V0 = 0xF4;
        ram.WriteU16(c.SP + 0x10, (ushort)(0));
        ram.WriteU16(c.SP + 0x12, (ushort)(c.V0 & 0XFFFF));
        c.RA = 0x80174798;

        SoTN_main.LoadImage(c, m);
        // S2 is the first entity, 0x800736C8. The absolute writes below at 0x800736DC–0x80073722
        // hit its fields +0x14, +0x16, +0x24, +0x26, +0x30, +0x54 and +0x5A. These are the same
        // offsets later written through A0 for the second entity.
        c.S2 = 0x80070000;
        c.S2 = c.S2 + 0x36C8;
        c.A0 = c.S2;
        // Stores 0x80170040 into field +0x50 of the structure whose pointer is held at 0x8003C788.
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x3878);
        c.V1 = 0x80170000;
        c.V1 = c.V1 + 0x40;
        ram.WriteU32(c.V0 + 0x50, c.V1);
        c.RA = 0x801747BC;

        // DestroyEntity_tt_002 runs on the first entity before any of its fields are set.
        DestroyEntity_tt_002(c, m);
        c.V0 = 0x6C;
        c.At = 0x80070000;
        ram.WriteU16(c.At + 0x3722, (ushort)(c.V0 & 0XFFFF));
        c.V0 = 0x140;
        c.At = 0x80070000;
        ram.WriteU16(c.At + 0x36DE, (ushort)(c.V0 & 0XFFFF));
        c.V0 = 0xFFFF8014;
        c.At = 0x80070000;
        ram.WriteU16(c.At + 0x371C, (ushort)(c.V0 & 0XFFFF));
        c.V0 = 0x80070000;
        c.V0 = ram.ReadU16(c.V0 + 0x33FC);
        c.V1 = 0x80070000;
        c.V1 = ram.ReadU16(c.V1 + 0x33EC);
        c.At = 0x80070000;
        ram.WriteU16(c.At + 0x36F8, (ushort)(0));
        // Field +0x24 gets the halfword at 0x800733FC minus 2, while the second entity uses minus
        // 3. Field +0x14 copies the halfword at 0x800733EC.
        c.V0 = c.V0 - 0x2;
        c.At = 0x80070000;
        ram.WriteU16(c.At + 0x36EC, (ushort)(c.V0 & 0XFFFF));
        c.V0 = 0x1;
        c.At = 0x80070000;
        ram.WriteU16(c.At + 0x36DC, (ushort)(c.V1 & 0XFFFF));
        // In mode 1, +0x26 is 0xD1 if the word at 0x8003C708 has any of bits 0x60 set and 0xD8
        // otherwise. The position words +0x0/+0x4 become 0x800000 and 0xFFE00000, which is
        // -0x200000.
        if (c.S0 == c.V0)
        {
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU32(c.V0 - 0x38F8);
            c.V0 = c.V0 & 0x60;
            if (c.V0 != 0)
            {
                c.V0 = 0xD1;
            }
            else
            {
                c.V0 = 0xD8;
            }
            c.At = 0x80070000;
            ram.WriteU16(c.At + 0x36EE, (ushort)(c.V0 & 0XFFFF));
            c.V0 = 0x800000;
            ram.WriteU32(c.S2 + 0x00, c.V0);
            c.V0 = 0xFFE00000;
        }
        else
        {
            // Other modes set +0x26 to 0xD1 and test bit 0x20 of the halfword at 0x8003C708.
            c.V0 = 0x80040000;
            c.V0 = ram.ReadU16(c.V0 - 0x38F8);
            c.V1 = 0xD1;
            c.At = 0x80070000;
            ram.WriteU16(c.At + 0x36EE, (ushort)(c.V1 & 0XFFFF));
            c.V0 = c.V0 & 0x20;
            if (c.V0 != 0)
            {
                c.RA = 0x8017487C;

                // With bit 0x20 set, x is 0xC00000 when ServantUnk0_tt_002 returns nonzero and
                // 0x400000 otherwise; y is 0xA00000.
                ServantUnk0_tt_002(c, m);
                if (c.V0 != 0)
                {
                    c.V0 = 0xC00000;
                }
                else
                {
                    c.V0 = 0x400000;
                }
                ram.WriteU32(c.S2 + 0x00, c.V0);
                c.V0 = 0xA00000;
            }
            else
            {
                // Without bit 0x20, x is the word at 0x800733D8 plus 0x180000 when the halfword at
                // 0x800733EC is nonzero, and minus 0x180000 when it is zero. For example,
                // 0x01000000 with a zero flag gives 0x00E80000. y is the word at 0x800733DC minus
                // 0x200000.
                c.V0 = 0x80070000;
                c.V0 = ram.ReadU16(c.V0 + 0x33EC);
                c.V1 = 0x80070000;
                c.V1 = ram.ReadU32(c.V1 + 0x33D8);
                if (c.V0 != 0)
                {
                    c.V0 = 0x180000;
                }
                else
                {
                    c.V0 = 0x180000;
                    c.V0 = 0xFFE80000;
                }
                c.V0 = c.V1 + c.V0;
                ram.WriteU32(c.S2 + 0x00, c.V0);
                c.V0 = 0x80070000;
                c.V0 = ram.ReadU32(c.V0 + 0x33DC);
                c.V1 = 0xFFE00000;
                c.V0 = c.V0 + c.V1;
            }
        }
        // V0 holds y from whichever branch ran, so this single store completes the position.
        ram.WriteU32(c.S2 + 0x4, c.V0);
        c.A0 = c.S2;
        c.A1 = 0;
        c.A2 = 0;
        // Sets up the call through the word at 0x8003C874, which S0 keeps for reuse: A0 = entity,
        // A1 = A2 = 0, A3 = 0x801792E4.
        c.S1 = 0x80180000;
        c.S1 = c.S1 - 0x6D1C;
        c.A3 = c.S1;
        c.S0 = 0x80040000;
        c.S0 = c.S0 - 0x378C;
        // The first entity's field +0x24, just written, is mirrored into scratch 0x801792E0 before
        // the call.
        c.V0 = ram.ReadU16(c.S2 + 0x24);
        c.V1 = ram.ReadU32(c.S0 + 0x0);
        c.At = 0x80180000;
        ram.WriteU32(c.At - 0x6D20, c.V0);
        // S2 moves to the second entity, 0xBC bytes on. After the call, A0 is reloaded from S2
        // rather than trusted to survive.
        c.S2 = c.S2 + 0xBC;
        c.RA = 0x8017490C;

        Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S2;
        c.RA = 0x80174914;

        DestroyEntity_tt_002(c, m);
        // The second entity gets the same layout with +0x26 = 0xD9 and +0x24 = the halfword at
        // 0x800733FC minus 3; its position words are not written here.
        c.A0 = c.S2;
        c.V0 = 0xD9;
        ram.WriteU16(c.A0 + 38, (ushort)(c.V0 & 0XFFFF));
        c.V0 = 0x6C;
        ram.WriteU16(c.A0 + 90, (ushort)(c.V0 & 0XFFFF));
        c.V0 = 0x140;
        ram.WriteU16(c.A0 + 22, (ushort)(c.V0 & 0XFFFF));
        c.V0 = 0xFFFF8014;
        ram.WriteU16(c.A0 + 84, (ushort)(c.V0 & 0XFFFF));
        c.V0 = 0x80070000;
        c.V0 = ram.ReadU16(c.V0 + 0x33FC);
        c.A1 = 0;
        c.V0 = c.V0 - 0x3;
        ram.WriteU16(c.A0 + 36, (ushort)(c.V0 & 0XFFFF));
        c.V0 = 0x80070000;
        c.V0 = ram.ReadU16(c.V0 + 0x33EC);
        c.A2 = 0;
        ram.WriteU16(c.A0 + 48, (ushort)(0));
        ram.WriteU16(c.A0 + 20, (ushort)(c.V0 & 0XFFFF));
        c.V0 = ram.ReadU32(c.S0 + 0x0);
        c.At = 0x80180000;
        // Scratch words 0x8017931C and 0x80179320 are zeroed before the second call;
        // TT_002_UpdateServantDefault reads both later.
        ram.WriteU32(c.At - 0x6CE4, 0x0);
        c.At = 0x80180000;
        ram.WriteU32(c.At - 0x6CE0, 0x0);
        c.A3 = c.S1;
        c.RA = 0x8017497C;

        Dispatcher.Call(c, m, c.V0);
    L1:
        c.RA = ram.ReadU32(c.SP + 0x24);
        c.S2 = ram.ReadU32(c.SP + 0x20);
        c.S1 = ram.ReadU32(c.SP + 0x1C);
        c.S0 = ram.ReadU32(c.SP + 0x18);
        c.SP += 0x28;
    }

    /*
     * PSX: TT_002_UpdateServantDefault
     */
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TT_002_UpdateServantDefault(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        // Opens a 0x18-byte frame with S0 at +0x10 and RA at +0x14. S0 then holds the entity from
        // A0 for the rest of the method.
        c.SP -= 0x18;
        ram.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.A1 = 0x0;
        // Makes the same call TT_002_ServantInit makes: the routine at the word 0x8003C874, with
        // A1 = A2 = 0 and A3 = 0x801792E4.
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x378C);
        c.A3 = 0x80180000;
        c.A3 = c.A3 - 0x6D1C;
        ram.WriteU32(c.SP + 0x14, c.RA);
        c.A2 = 0x0;
        c.RA = 0x801749C4;

        Dispatcher.Call(c, m, c.V0);
        // When scratch 0x80179320 is nonzero, field +0x24 is reset to the halfword at 0x800733FC
        // minus 2 and mirrored to 0x801792E0. Reading it back yields the value cut to 16 bits.
        c.V0 = 0x80180000;
        c.V0 = ram.ReadU32(c.V0 - 0x6CE0);
        if (c.V0 != 0)
        {
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU16(c.V0 + 0x33FC);
            c.V0 = c.V0 - 0x2;
            ram.WriteU16(c.S0 + 36, (ushort)(c.V0 & 0XFFFF));
            c.V0 = ram.ReadU16(c.S0 + 36);
            c.At = 0x80180000;
            ram.WriteU32(c.At - 0x6D20, c.V0);
        }
        // The target goes to scratch words 0x80179324 (x) and 0x80179328 (y). If bit 0x20 of the
        // halfword at 0x8003C708 is set, fixed targets are used; otherwise the target moves on a
        // curve.
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU16(c.V0 - 0x38F8);
        c.V0 = c.V0 & 0x20;
        if (c.V0 == 0)
        {
            c.V0 = 0xFFFFFFE8;
        }
        else
        {
            c.V0 = 0xFFFFFFE8;
            c.RA = 0x80174A18;

            // The target depends on the result of ServantUnk0_tt_002. A result of 0 gives x = 0x40
            // and 1 gives x = 0xC0. A result of 2 gives 0x40 if the signed halfword +2 is at most
            // 128, else 0xC0. Any other value leaves x unchanged, and y is 0xA0 in every case.
            ServantUnk0_tt_002(c, m);
            c.V1 = c.V0;
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = 0x40;
                        goto L0;
                    }
                    c.V0 = 0x40;
                    c.V0 = 0xA0;
                    goto L2;
                }
                c.V0 = 0x2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0xA0;
                    goto L1;
                }
                c.V0 = 0xA0;
                goto L2;
            L0:
                c.At = 0x80180000;
                ram.WriteU32(c.At - 0x6CDC, c.V0);
                c.V0 = 0xA0;
                goto L2;
            }
            c.V0 = 0xC0;
            c.At = 0x80180000;
            ram.WriteU32(c.At - 0x6CDC, c.V0);
            c.V0 = 0xA0;
            goto L2;
        L1:
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 2);
            c.V0 = (uint)((int)c.V0 < 129 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V1 = 0x40;
            }
            else
            {
                c.V1 = 0x40;
                c.V1 = 0xC0;
            }
            c.At = 0x80180000;
            ram.WriteU32(c.At - 0x6CDC, c.V1);
            c.V0 = 0xA0;
        L2:
            c.At = 0x80180000;
            ram.WriteU32(c.At - 0x6CD8, c.V0);
            goto L3;
        }
        // Curve path: the horizontal offset, kept at 0x80179340, is -24, or +24 when the halfword
        // at 0x800733EC is nonzero.
        c.V1 = 0x80070000;
        c.V1 = ram.ReadU16(c.V1 + 0x33EC);
        c.At = 0x80180000;
        ram.WriteU16(c.At - 0x6CC0, (ushort)(c.V0 & 0XFFFF));
        if (c.V1 == 0)
        {
            c.V0 = 0x18;
        }
        else
        {
            c.V0 = 0x18;
            c.At = 0x80180000;
            ram.WriteU16(c.At - 0x6CC0, (ushort)(c.V0 & 0XFFFF));
        }
        // Adding the sign bit before the arithmetic shift at the rcos call halves the signed angle
        // toward zero, so -5 becomes (-5 + 1) >> 1 = -2, not -3.
        c.A0 = ram.ReadU16(c.S0 + 124 + 8);
        c.V0 = 0x80070000;
        c.V0 = (uint)(short)ram.ReadU16(c.V0 + 0x33DA);
        c.V1 = 0x80180000;
        c.V1 = (uint)(short)ram.ReadU16(c.V1 - 0x6CC0);
        c.A0 = c.A0 << 16;
        c.A1 = (uint)((int)c.A0 >> 16);
        c.A0 = c.A0 >> 31;
        c.A0 = c.A1 + c.A0;
        // Centre x is the signed halfword 0x800733DA plus the offset and goes to 0x8017932C.
        // Centre y is the signed halfword 0x800733DE minus 0x20 and goes to 0x80179330. The full
        // signed angle goes to 0x80179334.
        c.V0 = c.V0 + c.V1;
        c.At = 0x80180000;
        ram.WriteU32(c.At - 0x6CD4, c.V0);
        c.V0 = 0x80070000;
        c.V0 = (uint)(short)ram.ReadU16(c.V0 + 0x33DE);
        c.V1 = ram.ReadU16(c.S0 + 124 + 8);
        c.At = 0x80180000;
        ram.WriteU32(c.At - 0x6CCC, c.A1);
        c.V0 = c.V0 - 0x20;
        c.V1 = c.V1 + 0x10;
        c.At = 0x80180000;
        ram.WriteU32(c.At - 0x6CD0, c.V0);
        c.V0 = (uint)(short)ram.ReadU16(c.S0 + 124 + 12);
        // The angle in field +0x84 advances by 0x10 per call and wraps at 0x1000, which is a full
        // turn for rcos/rsin. The radius, the signed field +0x88, is kept at 0x8017933C.
        c.V1 = c.V1 & 0xFFF;
        ram.WriteU16(c.S0 + 124 + 8, (ushort)(c.V1 & 0XFFFF));
        c.At = 0x80180000;
        ram.WriteU32(c.At - 0x6CC4, c.V0);
        c.A0 = (uint)((int)c.A0 >> 1);
        c.RA = 0x80174B3C;

        // x target = centre x + (rcos(angle/2) * radius >> 12), on the 4096-as-one scale. With
        // angle 0 and radius 64 this gives centre x + 64.
        SoTN_main.rcos(c, m);
        c.V1 = 0x80180000;
        c.V1 = ram.ReadU32(c.V1 - 0x6CC4);
        long product = (long)((int)c.V0) * (long)((int)c.V1);
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.A0 = 0x80180000;
        c.A0 = ram.ReadU32(c.A0 - 0x6CCC);
        c.V1 = 0x80180000;
        c.V1 = ram.ReadU32(c.V1 - 0x6CD4);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = c.V0 + c.V1;
        c.At = 0x80180000;
        ram.WriteU32(c.At - 0x6CDC, c.V0);
        c.RA = 0x80174B78;

        // rsin takes the full angle from 0x80179334, and the radius is halved toward zero. So y =
        // centre y - (rsin(angle) * radius/2 >> 12), and y runs two cycles for each one of x.
        SoTN_main.rsin(c, m);
        c.V1 = 0x80180000;
        c.V1 = ram.ReadU32(c.V1 - 0x6CC4);
        c.A0 = c.V1 >> 31;
        c.V1 = c.V1 + c.A0;
        c.V1 = (uint)((int)c.V1 >> 1);
        c.LO = (uint)((long)((int)c.V0) * (long)((int)c.V1));
        c.HI = (uint)(((long)((int)c.V0) * (long)((int)c.V1)) >> 32);
        c.V1 = 0x80180000;
        c.V1 = ram.ReadU32(c.V1 - 0x6CD0);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 - c.V0;
        c.At = 0x80180000;
        ram.WriteU32(c.At - 0x6CD8, c.V1);
    // The state halfword +0x2C picks the branch: 0 does one-time setup, 1 steers, and any other
    // value goes straight to the tail at L7.
    L3:
        c.V1 = ram.ReadU16(c.S0 + 0x2C);
        if (c.V1 == 0)
        {
            c.V0 = 0x1;
        }
        else
        {
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.A0 = c.S0;
                goto L4;
            }
            c.A0 = c.S0;
            goto L7;
        }
        c.A0 = c.S0;
        c.RA = 0x80174BD8;

        // Setup clears field +0x80 and the counter +0xA0 and sets animation 0x0E. It also zeroes
        // scratch 0x80179314 and 0x80179318 and copies the word at 0x80097BA0 into 0x80179310.
        ExecuteAbilityInitialize_tt_002(c, m);
        c.A0 = c.S0;
        c.A1 = 0x0E;
        ram.WriteU16(c.S0 + 0x80, (ushort)(0));
        c.RA = 0x80174BE8;

        SetAnimationFrame_tt_002(c, m);
        c.V0 = 0x80090000;
        c.V0 = ram.ReadU32(c.V0 + 0x7BA0);
        c.At = 0x80180000;
        ram.WriteU16(c.At - 0x6CEC, (ushort)(0));
        c.At = 0x80180000;
        ram.WriteU16(c.At - 0x6CE8, (ushort)(0));
        ram.WriteU16(c.S0 + 160, (ushort)(0));
        c.At = 0x80180000;
        ram.WriteU32(c.At - 0x6CF0, c.V0);
        c.A0 = c.S0;
        goto L7;
    L4:
        c.A1 = 0x80180000;
        c.A1 = (uint)(short)ram.ReadU16(c.A1 - 0x6CDC);
        c.A2 = 0x80180000;
        c.A2 = (uint)(short)ram.ReadU16(c.A2 - 0x6CD8);
        c.A0 = c.S0;
        c.RA = 0x80174C2C;

        // Only the low halfwords of the target words are passed, sign-extended. The resulting
        // angle goes to 0x80179334, and StepAngleTowards_tt_002 gets it with heading +0x86 and
        // field +0x8A. Its result is written to +0x86 and kept at 0x80179338.
        CalculateAngleToEntity_tt_002(c, m);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.At = 0x80180000;
        ram.WriteU32(c.At - 0x6CCC, c.V0);
        c.A0 = 0x80180000;
        c.A0 = (uint)(short)ram.ReadU16(c.A0 - 0x6CCC);
        c.A1 = (uint)(short)ram.ReadU16(c.S0 + 134);
        c.A2 = (uint)(short)ram.ReadU16(c.S0 + 138);
        c.RA = 0x80174C54;

        StepAngleTowards_tt_002(c, m);
        c.V0 = c.V0 << 16;
        c.A1 = 0x80180000;
        c.A1 = ram.ReadU32(c.A1 - 0x6CDC);
        c.A2 = 0x80180000;
        c.A2 = ram.ReadU32(c.A2 - 0x6CD8);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.At = 0x80180000;
        ram.WriteU32(c.At - 0x6CC8, c.V0);
        c.V0 = 0x80180000;
        c.V0 = ram.ReadU16(c.V0 - 0x6CC8);
        c.A0 = c.S0;
        ram.WriteU16(c.S0 + 134, (ushort)(c.V0 & 0XFFFF));
        c.RA = 0x80174C88;

        // The distance, saved at 0x8017933C, picks a band. Below 40, 60, 100 and 256, velocity
        // +0x8/+0xC becomes rcos and -rsin of the heading shifted left 3, 4, 5 or 6. In the same
        // bands +0x8A becomes 0x20, 0x40, 0x60 or 0x80. For example, at distance 50 and heading 0,
        // vx = 4096 << 4 = 0x10000.
        CalculateDistance_tt_002(c, m);
        c.V1 = c.V0;
        c.V0 = (uint)((int)c.V1 < 40 ? 1 : 0);
        c.At = 0x80180000;
        ram.WriteU32(c.At - 0x6CC4, c.V1);
        if (c.V0 == 0)
        {
            c.V0 = (uint)((int)c.V1 < 60 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 60 ? 1 : 0);
            c.A0 = 0x80180000;
            c.A0 = ram.ReadU32(c.A0 - 0x6CC8);
            c.RA = 0x80174CB0;

            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 3;
            c.A0 = 0x80180000;
            c.A0 = ram.ReadU32(c.A0 - 0x6CC8);
            c.V0 = 0 - c.V0;
            ram.WriteU32(c.S0 + 0xC, c.V0);
            c.RA = 0x80174CC8;

            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 3;
            ram.WriteU32(c.S0 + 0x8, c.V0);
            c.V0 = 0x20;
            ram.WriteU16(c.S0 + 138, (ushort)(c.V0 & 0XFFFF));
            goto L5;
        }
        if (c.V0 == 0)
        {
            c.V0 = (uint)((int)c.V1 < 100 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 100 ? 1 : 0);
            c.A0 = 0x80180000;
            c.A0 = ram.ReadU32(c.A0 - 0x6CC8);
            c.RA = 0x80174CF4;

            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 4;
            c.A0 = 0x80180000;
            c.A0 = ram.ReadU32(c.A0 - 0x6CC8);
            c.V0 = 0 - c.V0;
            ram.WriteU32(c.S0 + 0xC, c.V0);
            c.RA = 0x80174D0C;

            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 4;
            ram.WriteU32(c.S0 + 0x8, c.V0);
            c.V0 = 0x40;
            ram.WriteU16(c.S0 + 138, (ushort)(c.V0 & 0XFFFF));
            goto L5;
        }
        if (c.V0 == 0)
        {
            c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 256 ? 1 : 0);
            c.A0 = 0x80180000;
            c.A0 = ram.ReadU32(c.A0 - 0x6CC8);
            c.RA = 0x80174D38;

            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 5;
            c.A0 = 0x80180000;
            c.A0 = ram.ReadU32(c.A0 - 0x6CC8);
            c.V0 = 0 - c.V0;
            ram.WriteU32(c.S0 + 0xC, c.V0);
            c.RA = 0x80174D50;

            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 5;
            ram.WriteU32(c.S0 + 0x8, c.V0);
            c.V0 = 0x60;
            ram.WriteU16(c.S0 + 138, (ushort)(c.V0 & 0XFFFF));
            goto L5;
        }
        if (c.V0 == 0)
        {
            c.V0 = 0x80;
        }
        else
        {
            c.V0 = 0x80;
            c.A0 = 0x80180000;
            c.A0 = ram.ReadU32(c.A0 - 0x6CC8);
            c.RA = 0x80174D7C;

            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 6;
            c.A0 = 0x80180000;
            c.A0 = ram.ReadU32(c.A0 - 0x6CC8);
            c.V0 = 0 - c.V0;
            ram.WriteU32(c.S0 + 0xC, c.V0);
            c.RA = 0x80174D94;

            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 6;
            ram.WriteU32(c.S0 + 0x8, c.V0);
            c.V0 = 0x80;
            ram.WriteU16(c.S0 + 138, (ushort)(c.V0 & 0XFFFF));
            goto L5;
        }
        // At 256 or more, velocity is the gap to the target, measured from the high halfwords
        // +2/+6 of the position words and shifted left 14. A target 100 to the right gives 100 <<
        // 14, a quarter of the gap per call when the high halfword is the whole part.
        c.A0 = (uint)(short)ram.ReadU16(c.S0 + 0x2 + 0x0);
        c.V1 = 0x80180000;
        c.V1 = ram.ReadU32(c.V1 - 0x6CDC);
        ram.WriteU16(c.S0 + 138, (ushort)(c.V0 & 0XFFFF));
        c.V0 = 0x80180000;
        c.V0 = ram.ReadU32(c.V0 - 0x6CD8);
        c.V1 = c.V1 - c.A0;
        c.A0 = (uint)(short)ram.ReadU16(c.S0 + 0x6 + 0x0);
        c.V1 = c.V1 << 14;
        ram.WriteU32(c.S0 + 0x8, c.V1);
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 << 14;
        ram.WriteU32(c.S0 + 0xC, c.V0);
    // After SelectAnimationFrame, velocity is added to both position words; y is stored on both
    // branches below.
    L5:
        c.A0 = c.S0;
        c.RA = 0x80174DE4;

        SelectAnimationFrame(c, m);
        c.V0 = ram.ReadU32(c.S0 + 0x0);
        c.V1 = ram.ReadU32(c.S0 + 0x8);
        c.V0 = c.V0 + c.V1;
        ram.WriteU32(c.S0 + 0x0, c.V0);
        c.V0 = ram.ReadU32(c.S0 + 0x4);
        c.V1 = ram.ReadU32(c.S0 + 0xC);
        c.A0 = 0x80040000;
        c.A0 = ram.ReadU32(c.A0 - 0x38FC);
        c.V0 = c.V0 + c.V1;
        // The counter +0xA0 goes up by one only under four conditions: the word at 0x8003C704 is
        // zero, IsMovementAllowed_tt_002(1) returns 0, CheckAllEntitiesValid_tt_002 returns 0, and
        // bit 0x20 at 0x8003C708 is clear. Every other path resets it to 0.
        if (c.A0 != 0)
        {
            ram.WriteU32(c.S0 + 0x4, c.V0);
        }
        else
        {
            ram.WriteU32(c.S0 + 0x4, c.V0);
            c.A0 = 0x1;
            c.RA = 0x80174E1C;

            IsMovementAllowed_tt_002(c, m);
            if (c.V0 == 0)
            {
                c.RA = 0x80174E2C;

                CheckAllEntitiesValid_tt_002(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = 0x80040000;
                    c.V0 = ram.ReadU16(c.V0 - 0x38F8);
                    c.V0 = c.V0 & 0x20;
                    if (c.V0 == 0)
                    {
                        c.V0 = ram.ReadU16(c.S0 + 160);
                        c.V0 = c.V0 + 0x1;
                        ram.WriteU16(c.S0 + 160, (ushort)(c.V0 & 0XFFFF));
                        goto L6;
                    }
                }
            }
        }
        ram.WriteU16(c.S0 + 160, (ushort)(0));
    // Once the counter reaches 1801, +0x26 becomes 0xDA, the state becomes 0, and the method
    // returns without the tail calls.
    L6:
        c.V0 = (uint)(short)ram.ReadU16(c.S0 + 160);
        c.V0 = (uint)((int)c.V0 < 1801 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 0xDA;
        }
        else
        {
            c.V0 = 0xDA;
            ram.WriteU16(c.S0 + 38, (ushort)(c.V0 & 0XFFFF));
            ram.WriteU16(c.S0 + 44, (ushort)(0));
            goto L8;
        }
        // If scratch 0x8017931C holds 2 or more, +0x26 becomes 0xDB and the state becomes 0. Field
        // +0x30 gets that value minus 2, so 5 gives 3, and the tail still runs.
        c.V0 = 0x80180000;
        c.V0 = ram.ReadU32(c.V0 - 0x6CE4);
        c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = c.S0;
        }
        else
        {
            c.A0 = c.S0;
            c.V1 = 0x80180000;
            c.V1 = ram.ReadU16(c.V1 - 0x6CE4);
            c.V0 = 0xDB;
            ram.WriteU16(c.S0 + 38, (ushort)(c.V0 & 0XFFFF));
            ram.WriteU16(c.S0 + 44, (ushort)(0));
            c.V1 = c.V1 - 0x2;
            ram.WriteU16(c.S0 + 48, (ushort)(c.V1 & 0XFFFF));
        }
    // The tail calls ProcessEvent_tt_002 with A1 = 0, then CheckForValidAbility only when the word
    // at 0x8003C704 is zero. It ends with unused_39C8 and ServantUpdateAnim_tt_002 with A1 = 0 and
    // A2 = 0x80172B14.
    L7:
        c.A1 = 0x0;
        c.RA = 0x80174EC0;

        ProcessEvent_tt_002(c, m);
        c.V0 = 0x80040000;
        c.V0 = ram.ReadU32(c.V0 - 0x38FC);
        if (c.V0 == 0)
        {
            c.A0 = c.S0;
            c.RA = 0x80174EDC;

            CheckForValidAbility(c, m);
        }
        c.A0 = c.S0;
        c.RA = 0x80174EE4;

        unused_39C8(c, m);
        c.A0 = c.S0;
        c.A2 = 0x80170000;
        c.A2 = c.A2 + 0x2B14;
        c.A1 = 0x0;
        c.RA = 0x80174EF8;

        ServantUpdateAnim_tt_002(c, m);
    // Both the timeout path and the tail end here, restoring RA and S0 and releasing the frame.
    L8:
        c.RA = ram.ReadU32(c.SP + 0x14);
        c.S0 = ram.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }
}
