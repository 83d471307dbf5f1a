/*
 * Runs entity update routines against an emulated CPU context: registers live in CpuContext, and
 * entity data, tables and stack frames are read and written through PSMemory at fixed addresses.
 * Each routine reserves a stack frame, saves RA and any S registers it reuses, and restores them
 * before returning. Three of the routines branch on a 16-bit state field at entity offset +44.
 * Arguments go in A0–A3 and RA is set before each call, and indirect targets loaded from memory go
 * through Dispatcher.Call. EntityMessageBox_no0 steps a five-state sequence over a linked list of
 * 52-byte-table records, and CheckColliderOffsets_no0 turns a terminated offset list into a hit
 * bitmask.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using Recompiled.Translation;
namespace Recompiled;
public static partial class SoTN_no0
{
    /// <summary>
    /// In state 0 this reads a 16-bit id from +48 and tests one bit for it in a fixed byte array. A
    /// set bit destroys the entity without running its handler. Otherwise a halfword looked up by
    /// id picks one of two handler addresses for +184 and is rewritten into +48. Every path that is
    /// not destroyed ends by calling the handler stored at +184.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityHeartDrop_no0(CpuContext c, IMemory m)
    {
        PSMemory e = (PSMemory)m;
        {
            // This is a 24-byte frame with RA kept at SP+16, because both DestroyEntity_no0 and
            // the dispatched handler overwrite RA.
            c.SP -= 24u;
            // A2 holds the entity pointer for the whole routine, since A0 is reused for call
            // arguments.
            c.A2 = c.A0;
            e.WriteU32((c.SP + 16u), c.RA);
            // For a nonzero state the branch only computes whether the state is below 5, and that
            // flag is tested after the state-0 block.
            c.V0 = e.ReadU16((c.A2 + 44u));
            if (c.V0 != 0u)
            {
                c.V0 = (c.V0 < 5u) ? 1u : 0u;
            }
            else
            {
                // In state 0 this comparison result is thrown away by the load on the next line.
                c.V0 = (c.V0 < 5u) ? 1u : 0u;
                c.V0 = e.ReadU16((c.A2 + 48u));
                c.V1 = c.V0;
                // The id splits into a byte index and a bit number: id 19 gives byte 2 (19>>3) and
                // bit 3 (19&7).
                c.A0 = (c.V1 & 65_535u);
                c.V0 = c.A0 >> 3;
                // The id is copied to +180 because +48 is overwritten below, and later states need
                // the id to set the same bit.
                e.WriteU16((c.A2 + 180u), (ushort)(c.V1));
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                c.V0 = e.ReadU8((c.At - 16660u));
                c.V1 = c.V1 & 7u;
                c.V0 = (uint)((int)c.V0 >> (int)(c.V1 & 31));
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    // The bit is already set, so the entity is destroyed and the handler call at
                    // +184 is skipped.
                    c.A0 = c.A2;
                    c.RA = 2149363704u;
                    DestroyEntity_no0(c, m);
                    goto Finish;
                }
                // The id is doubled to index a table of halfwords at a fixed address (+4352 past
                // the base).
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V1 = e.ReadU16((c.At + 4352u));
                // Values below 128 choose the first handler address. Values of 128 and up choose
                // the second and have 128 subtracted, so both cases map into 0–127.
                c.V0 = (c.V1 < 128u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 2149384192u;
                    c.V0 = c.V0 - 28128u;
                    e.WriteU32((c.A2 + 184u), c.V0);
                }
                else
                {
                    c.V0 = 2149384192u;
                    c.V0 = c.V0 - 25548u;
                    e.WriteU32((c.A2 + 184u), c.V0);
                    c.V1 = c.V1 - 128u;
                }
                // Adding 32768 sets the top bit of the 16-bit field. Table value 130 gives handler
                // two and +48 = 32770, while value 50 gives handler one and +48 = 32818.
                c.V0 = 32_768u;
                c.V0 = c.V1 + c.V0;
                e.WriteU16((c.A2 + 48u), (ushort)(c.V0));
                goto CallStep;
            }
            // V1 is the saved id. The branch below runs only for states 1–4.
            c.V1 = e.ReadU16((c.A2 + 180u));
            if (c.V0 != 0u)
            {
                // A nonzero byte at +72 ORs 1<<(id&7) into the id's byte and sets the state to 5.
                // Any entity that later runs state 0 with the same id is then destroyed at once.
                c.V0 = e.ReadU8((c.A2 + 72u));
                if (c.V0 == 0u)
                {
                    c.A1 = c.V1 >> 3;
                }
                else
                {
                    c.A1 = c.V1 >> 3;
                    c.A0 = (c.V1 & 7u);
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    c.V1 = e.ReadU8((c.At - 16660u));
                    c.V0 = c.V0 << (int)(c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.V0 = 5u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    e.WriteU8((c.At - 16660u), (byte)(c.V1));
                    e.WriteU16((c.A2 + 44u), (ushort)(c.V0));
                }
            }
            // In states other than 0, the handler address at +184 is the one chosen by an earlier
            // state-0 pass. The entity is passed in A0.
            CallStep:
            c.V0 = e.ReadU32((c.A2 + 184u));
            c.A0 = c.A2;
            c.RA = 2149363880u;
            Dispatcher.Call(c, m, c.V0);
            Finish:
            c.RA = e.ReadU32((c.SP + 16u));
            c.SP = c.SP + 24u;
            return;
        }
    }

    /// <summary>
    /// PreHook.Run with TextPatches.MessageBox runs first, and when it returns false the box
    /// routine is skipped for this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_no0(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(TextPatches.MessageBox, c, m)) return;
        EntityMessageBox_no0_Impl(c, m);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMessageBox_no0_Impl(CpuContext c, IMemory m)
    {
        PSMemory e = (PSMemory)m;
        {
            // This is an 80-byte frame: S0–S3 and RA sit at SP+56..72, SP+32..40 hold locals, and
            // SP+16..24 carry the extra arguments for LoadTPage.
            c.SP -= 80u;
            e.WriteU32((c.SP + 56u), c.S0);
            c.S0 = c.A0;
            e.WriteU32((c.SP + 72u), c.RA);
            e.WriteU32((c.SP + 68u), c.S3);
            e.WriteU32((c.SP + 64u), c.S2);
            e.WriteU32((c.SP + 60u), c.S1);
            // States 0–4 index a table of five code addresses (4 bytes each, +5204 past a fixed
            // base). State 5 or more skips straight to the register restore.
            c.V1 = e.ReadU16((c.S0 + 44u));
            c.V0 = (c.V1 < 5u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149318656u;
                c.At = c.At + c.V0;
                c.V0 = e.ReadU32((c.At + 5204u));
                // Known addresses jump to the labels below. Any other loaded address is handed to
                // Dispatcher.Call, and the routine returns right after.
                switch (c.V0)
                {
                    case 2149363968u: goto StateInit;
                    case 2149364196u: goto StatePrepareBox;
                    case 2149364672u: goto StateDrawText;
                    case 2149364888u: goto StateExpand;
                    case 2149365148u: goto StateWait;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
                // InitializeEntity_no0 gets a fixed data address. Afterward, bit 0x10000 of +52 is
                // set and bit 0x8000000 is toggled, and a zero +48 defaults to 96, the limit
                // StateWait checks.
                StateInit:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2672u;
                c.RA = 2149363984u;
                InitializeEntity_no0(c, m);
                c.V1 = 65_536u;
                c.V0 = e.ReadU32((c.S0 + 52u));
                c.A0 = e.ReadU16((c.S0 + 48u));
                c.V0 = c.V0 | c.V1;
                c.V1 = 134_217_728u;
                c.V0 = c.V0 ^ c.V1;
                if (c.A0 != 0u)
                {
                    e.WriteU32((c.S0 + 52u), c.V0);
                }
                else
                {
                    e.WriteU32((c.S0 + 52u), c.V0);
                    c.V0 = 96u;
                    e.WriteU16((c.S0 + 48u), (ushort)(c.V0));
                }
                // A routine whose address is read from a fixed location is called with A0=4 and
                // A1=3. Its result is sign-extended from 16 bits, so 0xFFFF becomes -1 and means
                // failure: the state is written back to 0 and this state runs again on the next
                // call.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = e.ReadU32((c.V0 - 14408u));
                c.A1 = 3u;
                c.RA = 2149364048u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4_294_967_295u;
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    e.WriteU16((c.S0 + 44u), (ushort)0u);
                    goto Done;
                }
                // The index is multiplied by 52 through shifts and adds, ((3i)<<2 + i)<<2, so
                // index 2 gives offset 104 into the table.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                c.V0 = e.ReadU32((c.S0 + 52u));
                c.V1 = 8_388_608u;
                // The index is kept at +100 so later states find the same 52-byte entry.
                e.WriteU32((c.S0 + 100u), c.A0);
                c.V0 = c.V0 | c.V1;
                // Starting at the entry address, each record gets 8 written to +50, then the walk
                // follows the record's first word as a next pointer until that word is 0.
                if (c.A1 == 0u)
                {
                    e.WriteU32((c.S0 + 52u), c.V0);
                }
                else
                {
                    e.WriteU32((c.S0 + 52u), c.V0);
                    c.V0 = 8u;
                    do
                    {
                        Interrupts.Poll(c, m);
                        e.WriteU16((c.A1 + 50u), (ushort)(c.V0));
                        c.A1 = e.ReadU32(c.A1);
                    }
                    while (c.A1 != 0u);
                }
                // +124 is a byte cursor. Its first byte becomes the width at +128 and its second
                // becomes the height at +130, and it then advances by 2 to the bytes StateDrawText
                // consumes.
                c.A0 = e.ReadU32((c.S0 + 124u));
                c.V0 = e.ReadU8(c.A0);
                e.WriteU16((c.S0 + 128u), (ushort)(c.V0));
                c.V0 = e.ReadU32((c.S0 + 124u));
                c.V1 = e.ReadU8((c.A0 + 1u));
                c.V0 = c.V0 + 2u;
                e.WriteU32((c.S0 + 124u), c.V0);
                e.WriteU16((c.S0 + 130u), (ushort)(c.V1));
                // This path does not write +44 itself.
                goto Done;
                // A rectangle is built on the stack at SP+32 (x 0, y 384, width 64, height from
                // +130), and its pointer is passed in A0 with A1–A3 zero.
                StatePrepareBox:
                c.A0 = c.SP + 32u;
                c.A1 = 0u;
                c.A2 = 0u;
                c.V0 = 384u;
                e.WriteU16((c.SP + 34u), (ushort)(c.V0));
                c.V0 = 64u;
                e.WriteU16((c.SP + 32u), (ushort)0u);
                e.WriteU16((c.SP + 36u), (ushort)(c.V0));
                c.V0 = e.ReadU16((c.S0 + 130u));
                c.A3 = 0u;
                e.WriteU16((c.SP + 38u), (ushort)(c.V0));
                c.RA = 2149364244u;
                SoTN_main.ClearImage(c, m);
                // The same 52-byte entry is recomputed from +100. The walk starts at the entry
                // itself, and A2 counts records from 0.
                c.V1 = e.ReadU32((c.S0 + 100u));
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
                            // The first record gets byte +7 = 6 and halfword +26 = 16. It is
                            // centered on the entity: +8 = X(+2) − width/2 and +10 = Y(+6) −
                            // height/2. The low bytes of width and height go to +24/+25, along
                            // with fixed halfwords 417 at +14, 509 at +38 and 8 at +50.
                            c.V0 = 3u;
                            c.V0 = 6u;
                            e.WriteU8((c.A1 + 7u), (byte)(c.V0));
                            c.V0 = 16u;
                            e.WriteU16((c.A1 + 26u), (ushort)(c.V0));
                            c.V0 = e.ReadU16((c.S0 + 128u));
                            c.V1 = e.ReadU16((c.S0 + 2u));
                            c.V0 = c.V0 >> 1;
                            c.V1 = c.V1 - c.V0;
                            e.WriteU16((c.A1 + 8u), (ushort)(c.V1));
                            c.V0 = e.ReadU16((c.S0 + 130u));
                            c.V1 = e.ReadU16((c.S0 + 6u));
                            e.WriteU8((c.A1 + 12u), (byte)0u);
                            e.WriteU8((c.A1 + 13u), (byte)(c.A0));
                            c.V0 = c.V0 >> 1;
                            c.V1 = c.V1 - c.V0;
                            e.WriteU16((c.A1 + 10u), (ushort)(c.V1));
                            c.V0 = e.ReadU8((c.S0 + 128u));
                            e.WriteU8((c.A1 + 24u), (byte)(c.V0));
                            c.V1 = e.ReadU8((c.S0 + 130u));
                            c.V0 = 417u;
                            e.WriteU16((c.A1 + 14u), (ushort)(c.V0));
                            c.V0 = 509u;
                            e.WriteU16((c.A1 + 38u), (ushort)(c.V0));
                            c.V0 = 8u;
                            e.WriteU16((c.A1 + 50u), (ushort)(c.V0));
                            e.WriteU8((c.A1 + 25u), (byte)(c.V1));
                            goto NextPrim;
                        }
                        // Every later record gets byte +7 = 3, left x = X − width/2 − 4 at +8/+32
                        // and right x = X + width/2 + 4 at +20/+44. With X 160 and width 64 these
                        // are 124 and 196. The bytes at +4..6, +16..18, +28..30 and +40..42 are
                        // cleared first.
                        e.WriteU8((c.A1 + 7u), (byte)(c.V0));
                        c.V1 = e.ReadU16((c.S0 + 128u));
                        c.V0 = e.ReadU16((c.S0 + 2u));
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                        e.WriteU16((c.A1 + 32u), (ushort)(c.V0));
                        e.WriteU16((c.A1 + 8u), (ushort)(c.V0));
                        c.V1 = e.ReadU16((c.S0 + 128u));
                        c.V0 = e.ReadU16((c.S0 + 2u));
                        e.WriteU8((c.A1 + 40u), (byte)0u);
                        e.WriteU8((c.A1 + 28u), (byte)0u);
                        e.WriteU8((c.A1 + 16u), (byte)0u);
                        e.WriteU8((c.A1 + 4u), (byte)0u);
                        e.WriteU8((c.A1 + 41u), (byte)0u);
                        e.WriteU8((c.A1 + 29u), (byte)0u);
                        e.WriteU8((c.A1 + 17u), (byte)0u);
                        e.WriteU8((c.A1 + 5u), (byte)0u);
                        e.WriteU8((c.A1 + 42u), (byte)0u);
                        e.WriteU8((c.A1 + 30u), (byte)0u);
                        e.WriteU8((c.A1 + 18u), (byte)0u);
                        e.WriteU8((c.A1 + 6u), (byte)0u);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                        e.WriteU16((c.A1 + 44u), (ushort)(c.V0));
                        e.WriteU16((c.A1 + 20u), (ushort)(c.V0));
                        c.V0 = 1u;
                        // Record 1 sets bytes +6/+18/+30/+42 to 128 and uses y = Y − height/2 − 4.
                        // Records 2 and up set +5/+17/+29/+41 to 128 and use y = Y + height/2 + 4.
                        // With Y 100 and height 16 that is 88 versus 112, written to all of
                        // +10/+22/+34/+46.
                        if (c.A2 == c.V0)
                        {
                            c.V1 = e.ReadU16((c.S0 + 130u));
                            c.V0 = e.ReadU16((c.S0 + 6u));
                            e.WriteU8((c.A1 + 42u), (byte)(c.A0));
                            e.WriteU8((c.A1 + 30u), (byte)(c.A0));
                            e.WriteU8((c.A1 + 18u), (byte)(c.A0));
                            e.WriteU8((c.A1 + 6u), (byte)(c.A0));
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 - 4u;
                        }
                        else
                        {
                            c.V1 = e.ReadU16((c.S0 + 130u));
                            c.V0 = e.ReadU16((c.S0 + 6u));
                            e.WriteU8((c.A1 + 41u), (byte)(c.A0));
                            e.WriteU8((c.A1 + 29u), (byte)(c.A0));
                            e.WriteU8((c.A1 + 17u), (byte)(c.A0));
                            e.WriteU8((c.A1 + 5u), (byte)(c.A0));
                            c.V1 = c.V1 >> 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 + 4u;
                        }
                        e.WriteU16((c.A1 + 46u), (ushort)(c.V0));
                        e.WriteU16((c.A1 + 34u), (ushort)(c.V0));
                        e.WriteU16((c.A1 + 22u), (ushort)(c.V0));
                        e.WriteU16((c.A1 + 10u), (ushort)(c.V0));
                        // Later records get 508 at +38 and 17 at +50, where the first record got
                        // 509 and 8.
                        c.V0 = 508u;
                        e.WriteU16((c.A1 + 38u), (ushort)(c.V0));
                        c.V0 = 17u;
                        e.WriteU16((c.A1 + 50u), (ushort)(c.V0));
                        NextPrim:
                        c.A1 = e.ReadU32(c.A1);
                        if (c.A1 == 0u)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                // PrepareBox advances by exactly one state.
                c.V0 = e.ReadU16((c.S0 + 44u));
                c.V0 = c.V0 + 1u;
                goto AdvanceState;
                // The byte count is (width/2)*height, taken from LO of a signed 64-bit multiply:
                // width 64 and height 16 give 512. That many bytes of a buffer at a fixed address
                // (S2) are zeroed, and a count of zero or less skips the clear.
                StateDrawText:
                c.V0 = e.ReadU16((c.S0 + 128u));
                c.V1 = e.ReadU16((c.S0 + 130u));
                c.V0 = c.V0 >> 1;
                long product = (long)(int)c.V0 * (long)(int)c.V1;c.LO = (uint)product;c.HI = (uint)(product>>32);
                c.S2 = 2148007936u;
                c.S2 = c.S2 - 4124u;
                c.S1 = c.S2;
                c.A0 = e.ReadU32((c.S0 + 124u));
                c.A2 = 0u;
                c.V0 = c.LO;
                if ((int)c.V0 <= 0)
                {
                    // SP+40 is a halfword passed by address to the per-byte routine below. It is
                    // reset to 0 here and at each byte value 1.
                    e.WriteU16((c.SP + 40u), (ushort)0u);
                }
                else
                {
                    e.WriteU16((c.SP + 40u), (ushort)0u);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        e.WriteU8(c.S1, (byte)0u);
                        c.V0 = e.ReadU16((c.S0 + 128u));
                        c.V1 = e.ReadU16((c.S0 + 130u));
                        c.V0 = c.V0 >> 1;
                        // The limit is recomputed from +128/+130 on every pass.
                        long loopProduct = (long)(int)c.V0 * (long)(int)c.V1;c.LO = (uint)loopProduct;c.HI = (uint)(loopProduct>>32);
                        c.A2 = c.A2 + 1u;
                        c.V0 = c.LO;
                        c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.S1 = c.S1 + 1u;
                    }
                    // S1 is reset to the buffer start after clearing, which is where writing
                    // begins.
                    c.S1 = c.S1 + 1u;
                    c.S1 = c.S2;
                }
                c.S3 = 1u;
                // Bytes are read at the +124 cursor until a 0 byte. A byte of 1 sets S1 to S2 +
                // width*8 (width 64 gives 512 bytes in); this is not cumulative, so every 1 points
                // at the same offset.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = e.ReadU8(c.A0);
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
                        c.V0 = e.ReadU16((c.S0 + 128u));
                        c.A0 = c.A0 + 1u;
                        e.WriteU16((c.SP + 40u), (ushort)0u);
                        c.V0 = c.V0 << 3;
                        c.S1 = c.S2 + c.V0;
                        continue;
                    }
                    // Any other byte calls a fixed-address routine with A0 = cursor, A1 = &SP+40,
                    // A2 = S1 and A3 = width/2. Its V0 becomes the new cursor, so that routine
                    // decides how many bytes are consumed.
                    c.A3 = e.ReadU16((c.S0 + 128u));
                    c.A2 = c.S1;
                    c.A3 = c.A3 >> 1;
                    c.RA = 2149364832u;
                    Dispatcher.Call(c, m, 2149360156u);
                    c.A0 = c.V0;
                }
                // LoadTPage receives A0 = buffer, A1 = 0 (set when the 0 byte ended the loop), A2
                // = A3 = 0, and 384, width and height at SP+16/20/24.
                c.A0 = c.S2;
                c.V0 = 384u;
                e.WriteU32((c.SP + 16u), c.V0);
                c.V0 = e.ReadU16((c.S0 + 128u));
                c.A2 = 0u;
                e.WriteU32((c.SP + 20u), c.V0);
                c.V0 = e.ReadU16((c.S0 + 130u));
                c.A3 = 0u;
                e.WriteU32((c.SP + 24u), c.V0);
                c.RA = 2149364880u;
                SoTN_main.LoadTPage(c, m);
                // Control continues at ResetTimer, which clears +134 and advances the state.
                goto ResetTimer;
                // +134 counts calls in this state. Here the walk starts from the pointer stored in
                // the first word of the 52-byte entry, not at the entry itself.
                StateExpand:
                c.V0 = e.ReadU16((c.S0 + 134u));
                c.V1 = e.ReadU32((c.S0 + 100u));
                c.V0 = c.V0 + 1u;
                e.WriteU16((c.S0 + 134u), (ushort)(c.V0));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936u;
                c.At = c.At + c.V0;
                c.A1 = e.ReadU32((c.At + 28652u));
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
                        // For the first record visited, offset = (height+8)*timer/8, with signed
                        // division rounding toward zero through +7 on negatives. Height 16 and
                        // timer 3 give 24*3/8 = 9. Then +34/+46 = +10 + offset, and bytes +18/+6
                        // drop by 16.
                        if (c.A2 == 0u)
                        {
                            c.V0 = e.ReadU16((c.S0 + 130u));
                            c.V1 = e.ReadU16((c.S0 + 134u));
                            c.V0 = c.V0 + 8u;
                            long scaleProduct = (long)(int)c.V0 * (long)(int)c.V1;c.LO = (uint)scaleProduct;c.HI = (uint)(scaleProduct>>32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 7u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            c.V1 = e.ReadU16((c.A1 + 10u));
                            c.A0 = e.ReadU8((c.A1 + 18u));
                            c.V1 = c.V1 + c.V0;
                            c.A0 = c.A0 - 16u;
                            e.WriteU16((c.A1 + 46u), (ushort)(c.V1));
                            e.WriteU16((c.A1 + 34u), (ushort)(c.V1));
                            e.WriteU8((c.A1 + 18u), (byte)(c.A0));
                            e.WriteU8((c.A1 + 6u), (byte)(c.A0));
                        }
                        else
                        {
                            // Each later record gets +10/+22 = +34 − offset, and its bytes +41/+29
                            // drop by 16.
                            c.V0 = e.ReadU16((c.S0 + 130u));
                            c.V1 = e.ReadU16((c.S0 + 134u));
                            c.V0 = c.V0 + 8u;
                            long scaleProduct = (long)(int)c.V0 * (long)(int)c.V1;c.LO = (uint)scaleProduct;c.HI = (uint)(scaleProduct>>32);
                            c.V0 = c.LO;
                            if ((int)c.V0 < 0)
                            {
                                c.V0 = c.V0 + 7u;
                            }
                            c.V0 = (uint)((int)c.V0 >> 3);
                            c.V1 = e.ReadU16((c.A1 + 34u));
                            c.A0 = e.ReadU8((c.A1 + 41u));
                            c.V1 = c.V1 - c.V0;
                            c.A0 = c.A0 - 16u;
                            e.WriteU16((c.A1 + 22u), (ushort)(c.V1));
                            e.WriteU16((c.A1 + 10u), (ushort)(c.V1));
                            e.WriteU8((c.A1 + 41u), (byte)(c.A0));
                            e.WriteU8((c.A1 + 29u), (byte)(c.A0));
                        }
                        c.A1 = e.ReadU32(c.A1);
                        if (c.A1 == 0u)
                        {
                            break;
                        }
                        c.A2 = c.A2 + 1u;
                    }
                    c.A2 = c.A2 + 1u;
                }
                // Once the timer reaches 8, ResetTimer clears it and the state advances; on any
                // other count the routine just returns.
                c.V1 = e.ReadU16((c.S0 + 134u));
                c.V0 = 8u;
                if (c.V1 != c.V0)
                {
                    goto Done;
                }
                ResetTimer:
                c.V0 = e.ReadU16((c.S0 + 44u));
                e.WriteU16((c.S0 + 134u), (ushort)0u);
                c.V0 = c.V0 + 1u;
                AdvanceState:
                e.WriteU16((c.S0 + 44u), (ushort)(c.V0));
                goto Done;
                // This clears halfword +50 of the 52-byte entry (28702 − 28652 = 50), the field
                // StateInit set to 8. It then increments +134 and destroys the entity once the
                // limit at +48 is below it: with the default 96, that happens on the call where
                // the timer becomes 97.
                StateWait:
                c.V1 = e.ReadU32((c.S0 + 100u));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.At = 2148007936u;
                c.At = c.At + c.V0;
                e.WriteU16((c.At + 28702u), (ushort)0u);
                c.V0 = e.ReadU16((c.S0 + 134u));
                c.V0 = c.V0 + 1u;
                e.WriteU16((c.S0 + 134u), (ushort)(c.V0));
                c.V1 = e.ReadU16((c.S0 + 134u));
                c.V0 = e.ReadU16((c.S0 + 48u));
                c.V0 = (c.V0 < c.V1) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 2149365236u;
                    DestroyEntity_no0(c, m);
                }
            }
            // All five states and the state ≥5 path restore the saved registers here.
            Done:
            c.RA = e.ReadU32((c.SP + 72u));
            c.S3 = e.ReadU32((c.SP + 68u));
            c.S2 = e.ReadU32((c.SP + 64u));
            c.S1 = e.ReadU32((c.SP + 60u));
            c.S0 = e.ReadU32((c.SP + 56u));
            c.SP = c.SP + 80u;
            return;
        }
    }

    /// <summary>
    /// A0 points to pairs of 16-bit offsets ended by a halfword of value 255, and A1's low byte
    /// picks the direction: zero subtracts the first offset from X, nonzero adds it. X (+2) and Y
    /// (+6) come from a record whose pointer is re-read from a fixed address for each pair.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckColliderOffsets_no0(CpuContext c, IMemory m)
    {
        PSMemory e = (PSMemory)m;
        {
            // S0 is the list cursor, S1 the hit mask built up bit by bit, and S2 the direction
            // argument.
            c.SP -= 88u;
            e.WriteU32((c.SP + 72u), c.S0);
            c.S0 = c.A0;
            e.WriteU32((c.SP + 76u), c.S1);
            c.S1 = 0u;
            e.WriteU32((c.SP + 80u), c.S2);
            c.S2 = c.A1;
            c.V0 = 255u;
            e.WriteU32((c.SP + 84u), c.RA);
            goto CheckTerminator;

            // The mask shifts left before each pair, so the first pair ends in the highest used
            // bit.
            NextOffset:
            Interrupts.Poll(c, m);
            if (c.V0 == 0u)
            {
                c.S1 = c.S1 << 1;
                goto SubtractOffset;
            }
            c.S1 = c.S1 << 1;
            c.V0 = 2147942400u;
            c.V0 = e.ReadU32((c.V0 - 15432u));
            c.V0 = e.ReadU16((c.V0 + 2u));
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 + c.A0;
            goto ProbeCollision;

        SubtractOffset:
            c.V0 = 2147942400u;
            c.V0 = e.ReadU32((c.V0 - 15432u));
            c.V1 = e.ReadU16(c.S0);
            c.V0 = e.ReadU16((c.V0 + 2u));
            c.S0 = c.S0 + 2u;
            c.V0 = c.V0 - c.V1;
        ProbeCollision:
            c.A0 = c.V0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 2147942400u;
            c.V0 = e.ReadU32((c.V0 - 15432u));
            c.A2 = c.SP + 16u;
            c.A1 = e.ReadU16((c.V0 + 6u));
            c.V0 = e.ReadU16(c.S0);
            c.A3 = 0u;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.V0 = 2147745792u;
            c.V0 = e.ReadU32((c.V0 - 14404u));
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149365432u;
            Dispatcher.Call(c, m, c.V0);
            // Bit 0 of the result word sets the mask's low bit. The cursor moves past the second
            // offset either way, so each pair takes 4 bytes.
            c.V0 = e.ReadU32((c.SP + 16u));
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.S0 = c.S0 + 2u;
                goto ResetMarker;
            }
            c.S0 = c.S0 + 2u;
            c.S1 = c.S1 | 1u;
        ResetMarker:
            c.V0 = 255u;
        CheckTerminator:
            c.V1 = (uint)(short)e.ReadU16(c.S0);
            c.A0 = e.ReadU16(c.S0);
            if (c.V1 != c.V0)
            {
                c.V0 = c.S2 & 255u;
                goto NextOffset;
            }
            c.V0 = c.S2 & 255u;
            // The result is the mask & 255. With three pairs where the first and third hit, it is
            // 101 binary = 5; beyond 8 pairs, bits from the earliest pairs fall out of the
            // returned byte.
            c.V0 = c.S1 & 255u;
            c.RA = e.ReadU32((c.SP + 84u));
            c.S2 = e.ReadU32((c.SP + 80u));
            c.S1 = e.ReadU32((c.SP + 76u));
            c.S0 = e.ReadU32((c.SP + 72u));
            c.SP = c.SP + 88u;
            return;
        }
    }

    /// <summary>
    /// State 0 initializes and then runs the update, state 1 only updates, and other states return.
    /// +128 holds a pointer to another record whose +2, +6 and +38 are read.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityUnkId13_no0(CpuContext c, IMemory m)
    {
        PSMemory e = (PSMemory)m;
        {
            c.SP -= 32u;
            e.WriteU32((c.SP + 16u), c.S0);
            c.S0 = c.A0;
            e.WriteU32((c.SP + 24u), c.RA);
            e.WriteU32((c.SP + 20u), c.S1);
            c.V1 = e.ReadU16((c.S0 + 44u));
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto Finish;
                }
                goto Update;
            }
            // InitializeEntity_no0 gets a fixed data address. The linked record's +38 is saved at
            // +140 as the reference value checked on every update, and this path does not write
            // +44.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2768u;
            c.RA = 2149365576u;
            InitializeEntity_no0(c, m);
            c.V0 = e.ReadU32((c.S0 + 128u));
            c.V0 = e.ReadU16((c.V0 + 38u));
            e.WriteU16((c.S0 + 140u), (ushort)(c.V0));
            Update:
            c.V0 = e.ReadU8((c.S0 + 124u));
            c.V1 = c.V0 + 1u;
            c.V0 = (c.V0 < 5u) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                e.WriteU8((c.S0 + 124u), (byte)(c.V1));
            }
            else
            {
                e.WriteU8((c.S0 + 124u), (byte)(c.V1));
                // AllocEntity_no0 gets a range from A0 to A0+6016. A null result skips the setup,
                // but the counter is still reset.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149365636u;
                AllocEntity_no0(c, m);
                c.S1 = c.V0;
                if (c.S1 == 0u)
                {
                    c.A0 = 2u;
                }
                else
                {
                    // CreateEntityFromEntity_no0 is called with 2, self and the new entity. The
                    // new entity then gets +38 = 2, +40 = a fixed address, and this entity's +48.
                    c.A0 = 2u;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 2149365660u;
                    CreateEntityFromEntity_no0(c, m);
                    c.V0 = 2u;
                    e.WriteU16((c.S1 + 38u), (ushort)(c.V0));
                    c.V0 = 2149384192u;
                    c.V0 = c.V0 - 25964u;
                    e.WriteU32((c.S1 + 40u), c.V0);
                    c.V0 = e.ReadU16((c.S0 + 48u));
                    e.WriteU16((c.S1 + 48u), (ushort)(c.V0));
                }
                e.WriteU8((c.S0 + 124u), (byte)0u);
            }
            // Position +2/+6 is copied from the linked record every update, so this entity follows
            // it.
            c.V0 = e.ReadU32((c.S0 + 128u));
            c.V1 = e.ReadU32((c.S0 + 128u));
            c.V0 = e.ReadU16((c.V0 + 2u));
            e.WriteU16((c.S0 + 2u), (ushort)(c.V0));
            c.V0 = e.ReadU16((c.V1 + 6u));
            c.V1 = e.ReadU32((c.S0 + 128u));
            e.WriteU16((c.S0 + 6u), (ushort)(c.V0));
            c.V1 = e.ReadU16((c.V1 + 38u));
            // The entity is destroyed once the linked record's +38 no longer matches the value
            // saved at +140.
            c.V0 = e.ReadU16((c.S0 + 140u));
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 2149365756u;
                DestroyEntity_no0(c, m);
            }
            Finish:
            c.RA = e.ReadU32((c.SP + 24u));
            c.S1 = e.ReadU32((c.SP + 20u));
            c.S0 = e.ReadU32((c.SP + 16u));
            c.SP = c.SP + 32u;
        }
    }
}
