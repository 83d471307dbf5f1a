namespace Recompiled
{
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
public static partial class SoTN_te5
{
#if false // Left out of the build (see README): needs TE5_ent20Helper1, which nothing defines
  /// <summary>
  /// Runs the effect entity whose pointer arrives in A0 and is held in S2 throughout. Step 0 builds
  /// the shapes and then falls through to the step-1 work in the same call. Any other step returns
  /// at once.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void TE5_EntityFireDemonPopoutEffect(CpuContext c, IMemory m)
  {
    PSMemory _m = (PSMemory)m;
    // The 144-byte frame holds the saved registers at 120..140 and an 8-byte saved pair at
    // 112..119. A draw-environment copy starts at 16.
    c.SP = c.SP - 144u;
    _m.WriteU32(c.SP + 128u, c.S2);
    c.S2 = c.A0;
    _m.WriteU32(c.SP + 140u, c.RA);
    _m.WriteU32(c.SP + 136u, c.S4);
    _m.WriteU32(c.SP + 132u, c.S3);
    _m.WriteU32(c.SP + 124u, c.S1);
    _m.WriteU32(c.SP + 120u, c.S0);
    // Each left/right pair moves a whole word whatever the alignment, so the 8-byte global is
    // copied safely.
    c.A1 = 2149318656u;
    c.A1 = c.A1 - 13984u;
    c.V0 = _m.ReadWordLeft(c.V0, c.A1 + 3u);
    c.V0 = _m.ReadWordRight(c.V0, c.A1);
    c.V1 = _m.ReadWordLeft(c.V1, c.A1 + 7u);
    c.V1 = _m.ReadWordRight(c.V1, c.A1 + 4u);
    _m.WriteWordLeft(c.SP + 115u, c.V0);
    _m.WriteWordRight(c.SP + 112u, c.V0);
    _m.WriteWordLeft(c.SP + 119u, c.V1);
    _m.WriteWordRight(c.SP + 116u, c.V1);
    c.V1 = _m.ReadU16(c.S2 + 44u);
    if(c.V1 == 0u)
    {
      c.V0 = 1u;
    }
    else
    {
      c.V0 = 1u;
      if(c.V1 != c.V0)
      {
        goto L_80050BE4;
      }
      goto L_80050E3C;
    }
    c.A0 = 2149056512u;
    c.A0 = c.A0 + 1940u;
    c.RA = 2149377684u;
    TE5_InitializeEntity(c, _m);
    c.A0 = 17u;
    c.V0 = 2147745792u;
    c.V0 = _m.ReadU32(c.V0 - 14628u);
    c.A1 = 66u;
    c.RA = 2149377708u;
    // The result is used as a signed 16-bit index. A result of -1 sends the entity straight to
    // removal.
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.S3 = (uint)((int)c.V0 >> 16);
    c.V0 = 4294967295u;
    if(c.S3 == c.V0)
    {
      c.V0 = c.S3 << 1;
      goto L_80050F40;
    }
    // Computes S3 * 52 through shifts (3x, 12x, 13x, 52x). For example, index 3 gives a byte
    // offset of 156 into the 52-byte record array.
    c.V0 = c.S3 << 1;
    c.V0 = c.V0 + c.S3;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.S3;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 27292u;
    c.S0 = c.V0 + c.V1;
    c.V0 = _m.ReadU32(c.S2 + 52u);
    c.V1 = 8388608u;
    _m.WriteU32(c.S2 + 100u, c.S3);
    // Sets flag bit 0x800000 while keeping the other flag bits.
    c.V0 = c.V0 | c.V1;
    _m.WriteU32(c.S2 + 52u, c.V0);
    c.V0 = 2147745792u;
    c.V0 = _m.ReadU32(c.V0 - 14600u);
    c.A0 = c.S0;
    c.RA = 2149377796u;
    Dispatcher.Call(c, m, c.V0);
    c.T0 = c.V0;
    // A zero result also ends the effect, before any drawing state is touched.
    if(c.T0 == 0u)
    {
      c.A3 = c.SP + 16u;
      goto L_80050F40;
    }
    c.A3 = c.SP + 16u;
    c.V0 = 2147942400u;
    c.V0 = _m.ReadU32(c.V0 - 15820u);
    c.A2 = c.V0 + 4u;
    c.T1 = c.V0 + 84u;
    // Copies 80 bytes in 16-byte blocks and then 12 more, 92 bytes in all, from offset 4 of the
    // global structure to SP+16.
    do
    {
      Interrupts.Poll(c, m);
      c.V0 = _m.ReadU32(c.A2);
      c.V1 = _m.ReadU32(c.A2 + 4u);
      c.A0 = _m.ReadU32(c.A2 + 8u);
      c.A1 = _m.ReadU32(c.A2 + 12u);
      _m.WriteU32(c.A3, c.V0);
      _m.WriteU32(c.A3 + 4u, c.V1);
      _m.WriteU32(c.A3 + 8u, c.A0);
      _m.WriteU32(c.A3 + 12u, c.A1);
      c.A2 = c.A2 + 16u;
      if(c.A2 == c.T1)
      {
        goto L_80050B74;
      }
      c.A3 = c.A3 + 16u;
    } while(true);
    L_80050B74:
    c.A3 = c.A3 + 16u;
    c.V0 = _m.ReadU32(c.A2);
    c.V1 = _m.ReadU32(c.A2 + 4u);
    c.A0 = _m.ReadU32(c.A2 + 8u);
    _m.WriteU32(c.A3, c.V0);
    _m.WriteU32(c.A3 + 4u, c.V1);
    _m.WriteU32(c.A3 + 8u, c.A0);
    c.V0 = 1u;
    _m.WriteU8(c.SP + 40u, (byte)(c.V0 >> 0));
    // Overwrites the first 8 bytes of the copy with the saved pair. The halfwords at copy offsets
    // 8 and 10 then become (0, 256). This order matters, because the bulk copy would otherwise
    // win.
    c.V0 = _m.ReadWordLeft(c.V0, c.SP + 115u);
    c.V0 = _m.ReadWordRight(c.V0, c.SP + 112u);
    c.V1 = _m.ReadWordLeft(c.V1, c.SP + 119u);
    c.V1 = _m.ReadWordRight(c.V1, c.SP + 116u);
    _m.WriteWordLeft(c.SP + 19u, c.V0);
    _m.WriteWordRight(c.SP + 16u, c.V0);
    _m.WriteWordLeft(c.SP + 23u, c.V1);
    _m.WriteWordRight(c.SP + 20u, c.V1);
    c.A0 = c.T0;
    c.A1 = c.SP + 16u;
    c.V0 = 256u;
    _m.WriteU16(c.SP + 24u, (ushort)(0u >> 0));
    _m.WriteU16(c.SP + 26u, (ushort)(c.V0 >> 0));
    c.RA = 2149377960u;
    SoTN_main.SetDrawEnv(c, m);
    c.V0 = 7u;
    _m.WriteU8(c.S0 + 7u, (byte)(c.V0 >> 0));
    c.V0 = 113u;
    _m.WriteU16(c.S0 + 38u, (ushort)(c.V0 >> 0));
    _m.WriteU16(c.S0 + 50u, (ushort)(0u >> 0));
    c.S0 = _m.ReadU32(c.S0);
    c.V0 = 2147745792u;
    c.V0 = _m.ReadU32(c.V0 - 14600u);
    c.A0 = c.S0;
    c.RA = 2149378004u;
    Dispatcher.Call(c, m, c.V0);
    // The linked record is checked before it is written. Zero removes the entity.
    if(c.V0 == 0u)
    {
      c.T1 = 4u;
      goto L_80050F40;
    }
    c.T1 = 4u;
    c.S1 = 0u;
    c.T0 = 272u;
    c.V1 = 127u;
    c.A1 = 128u;
    c.A0 = 255u;
    c.A3 = 118u;
    c.A2 = 2u;
    c.V0 = 7u;
    _m.WriteU8(c.S0 + 7u, (byte)(c.V0 >> 0));
    c.V0 = 115u;
    _m.WriteU16(c.S0 + 38u, (ushort)(c.V0 >> 0));
    c.V0 = 2048u;
    _m.WriteU16(c.S0 + 50u, (ushort)(c.V0 >> 0));
    c.S0 = _m.ReadU32(c.S0);
    // Fills three linked records. The first gets 127 at +12/+36 and 0 at +24/+48, and the later
    // two get the reverse.
    do
    {
      Interrupts.Poll(c, m);
      _m.WriteU8(c.S0 + 7u, (byte)(c.T1 >> 0));
      if(c.S1 == 0u)
      {
        goto L_80050B7C;
      }
      _m.WriteU16(c.S0 + 26u, (ushort)(c.T0 >> 0));
      _m.WriteU8(c.S0 + 36u, (byte)(0u >> 0));
      _m.WriteU8(c.S0 + 12u, (byte)(0u >> 0));
      _m.WriteU8(c.S0 + 48u, (byte)(c.V1 >> 0));
      _m.WriteU8(c.S0 + 24u, (byte)(c.V1 >> 0));
      goto L_80050BA0;
      L_80050B7C:
      _m.WriteU16(c.S0 + 26u, (ushort)(c.T0 >> 0));
      _m.WriteU8(c.S0 + 36u, (byte)(c.V1 >> 0));
      _m.WriteU8(c.S0 + 12u, (byte)(c.V1 >> 0));
      _m.WriteU8(c.S0 + 48u, (byte)(0u >> 0));
      _m.WriteU8(c.S0 + 24u, (byte)(0u >> 0));
      L_80050BA0:
      _m.WriteU8(c.S0 + 25u, (byte)(c.A1 >> 0));
      _m.WriteU8(c.S0 + 13u, (byte)(c.A1 >> 0));
      _m.WriteU8(c.S0 + 49u, (byte)(c.A0 >> 0));
      _m.WriteU8(c.S0 + 37u, (byte)(c.A0 >> 0));
      c.V0 = _m.ReadU16(c.S2 + 6u);
      c.S1 = c.S1 + 1u;
      _m.WriteU16(c.S0 + 38u, (ushort)(c.A3 >> 0));
      _m.WriteU16(c.S0 + 50u, (ushort)(c.A2 >> 0));
      _m.WriteU16(c.S0 + 46u, (ushort)(c.V0 >> 0));
      _m.WriteU16(c.S0 + 34u, (ushort)(c.V0 >> 0));
      c.V0 = ((int)c.S1 < 3) ? 1u : 0u;
      c.S0 = _m.ReadU32(c.S0);
      if(c.V0 == 0u)
      {
        goto L_80050BD0;
      }
      c.V0 = c.S3 << 1;
    } while(true);
    L_80050BD0:
    c.V0 = c.S3 << 1;
    c.V0 = c.V0 + c.S3;
    c.V0 = c.V0 << 2;
    c.V0 = c.V0 + c.S3;
    c.V0 = c.V0 << 2;
    c.V1 = 2148007936u;
    c.V1 = c.V1 + 27396u;
    // Corners come from entity x at +2. With x = 128, the first shape spans 64..192. The second
    // uses x - 8 = 120, with top corners 24 and 184 and bottom corners 56 and 184. The third has
    // top corners 64 and 224 and bottom corners 64 and 192.
    c.A0 = _m.ReadU16(c.S2 + 2u);
    c.S0 = c.V0 + c.V1;
    c.V0 = c.A0 - 64u;
    _m.WriteU16(c.S0 + 32u, (ushort)(c.V0 >> 0));
    c.V0 = c.A0 + 64u;
    c.A1 = _m.ReadU16(c.S0 + 32u);
    c.A0 = c.A0 - 8u;
    _m.WriteU16(c.S0 + 44u, (ushort)(c.V0 >> 0));
    c.V0 = _m.ReadU16(c.S0 + 34u);
    c.V1 = _m.ReadU16(c.S0 + 44u);
    c.V0 = c.V0 - 192u;
    _m.WriteU16(c.S0 + 22u, (ushort)(c.V0 >> 0));
    _m.WriteU16(c.S0 + 10u, (ushort)(c.V0 >> 0));
    _m.WriteU16(c.S0 + 8u, (ushort)(c.A1 >> 0));
    _m.WriteU16(c.S0 + 20u, (ushort)(c.V1 >> 0));
    c.S0 = _m.ReadU32(c.S0);
    c.V0 = c.A0 - 64u;
    c.V1 = _m.ReadU16(c.S0 + 34u);
    c.A1 = c.A0 + 64u;
    _m.WriteU16(c.S0 + 32u, (ushort)(c.V0 >> 0));
    c.V0 = c.A0 - 96u;
    _m.WriteU16(c.S0 + 8u, (ushort)(c.V0 >> 0));
    c.V0 = c.A0 + 72u;
    _m.WriteU16(c.S0 + 44u, (ushort)(c.A1 >> 0));
    _m.WriteU16(c.S0 + 20u, (ushort)(c.A1 >> 0));
    c.V1 = c.V1 - 160u;
    _m.WriteU16(c.S0 + 22u, (ushort)(c.V1 >> 0));
    _m.WriteU16(c.S0 + 10u, (ushort)(c.V1 >> 0));
    c.S0 = _m.ReadU32(c.S0);
    c.V1 = c.A0 - 56u;
    _m.WriteU16(c.S0 + 44u, (ushort)(c.V0 >> 0));
    c.V0 = _m.ReadU16(c.S0 + 34u);
    c.A0 = c.A0 + 104u;
    _m.WriteU16(c.S0 + 32u, (ushort)(c.V1 >> 0));
    _m.WriteU16(c.S0 + 8u, (ushort)(c.V1 >> 0));
    _m.WriteU16(c.S0 + 20u, (ushort)(c.A0 >> 0));
    c.V0 = c.V0 - 160u;
    _m.WriteU16(c.S0 + 22u, (ushort)(c.V0 >> 0));
    _m.WriteU16(c.S0 + 10u, (ushort)(c.V0 >> 0));
    c.S0 = _m.ReadU32(c.S0);
    c.S1 = 0u;
    // The per-frame walk begins from this saved link.
    _m.WriteU32(c.S2 + 124u, c.S0);
    // Each pass sets up one record and the record it links to, then skips both. Six passes
    // therefore consume twelve links.
    do
    {
      Interrupts.Poll(c, m);
      c.A0 = c.S0;
      c.RA = 2149378376u;
      TE5_UnkPolyFunc2(c, _m);
      c.V0 = 4u;
      _m.WriteU8(c.S0 + 7u, (byte)(c.V0 >> 0));
      c.V0 = 10u;
      _m.WriteU16(c.S0 + 26u, (ushort)(c.V0 >> 0));
      c.V0 = 155u;
      _m.WriteU16(c.S0 + 14u, (ushort)(c.V0 >> 0));
      c.RA = 2149378404u;
      Random_te5(c, _m);
      // +12 becomes 0, 16, 32 or 48, and +24 lands 8..15 past it. +13 becomes 32 or 64, and
      // +37/+49 land 8..15 past that.
      c.V0 = c.V0 & 3u;
      c.V0 = c.V0 << 4;
      _m.WriteU8(c.S0 + 12u, (byte)(c.V0 >> 0));
      c.RA = 2149378420u;
      Random_te5(c, _m);
      c.V1 = _m.ReadU8(c.S0 + 12u);
      c.V0 = c.V0 & 7u;
      c.V1 = c.V1 + c.V0;
      c.V0 = _m.ReadU8(c.S0 + 12u);
      c.V1 = c.V1 + 8u;
      _m.WriteU8(c.S0 + 24u, (byte)(c.V1 >> 0));
      c.V1 = _m.ReadU8(c.S0 + 24u);
      _m.WriteU8(c.S0 + 36u, (byte)(c.V0 >> 0));
      _m.WriteU8(c.S0 + 48u, (byte)(c.V1 >> 0));
      c.RA = 2149378460u;
      Random_te5(c, _m);
      c.V0 = c.V0 & 2u;
      c.V0 = c.V0 << 4;
      c.V0 = c.V0 + 32u;
      _m.WriteU8(c.S0 + 13u, (byte)(c.V0 >> 0));
      _m.WriteU8(c.S0 + 25u, (byte)(c.V0 >> 0));
      c.RA = 2149378484u;
      Random_te5(c, _m);
      c.V0 = c.V0 & 7u;
      c.V1 = _m.ReadU8(c.S0 + 13u);
      c.A0 = _m.ReadU8(c.S0 + 12u);
      c.V1 = c.V1 + c.V0;
      c.V0 = _m.ReadU8(c.S0 + 24u);
      c.V1 = c.V1 + 8u;
      _m.WriteU8(c.S0 + 37u, (byte)(c.V1 >> 0));
      _m.WriteU8(c.S0 + 49u, (byte)(c.V1 >> 0));
      c.V1 = _m.ReadU32(c.S0);
      // The linked record gets the span plus one. For example, 16 and 27 give 12.
      c.V0 = c.V0 - c.A0;
      c.V0 = c.V0 + 1u;
      _m.WriteU16(c.V1 + 28u, (ushort)(c.V0 >> 0));
      c.V1 = _m.ReadU8(c.S0 + 37u);
      c.V0 = _m.ReadU8(c.S0 + 13u);
      c.V1 = c.V1 - c.V0;
      c.V0 = _m.ReadU32(c.S0);
      c.V1 = c.V1 + 1u;
      _m.WriteU16(c.V0 + 30u, (ushort)(c.V1 >> 0));
      c.V1 = _m.ReadU32(c.S0);
      c.V0 = 64u;
      _m.WriteU16(c.V1 + 20u, (ushort)(c.V0 >> 0));
      c.V1 = _m.ReadU32(c.S0);
      c.V0 = 256u;
      _m.WriteU16(c.V1 + 10u, (ushort)(c.V0 >> 0));
      c.V1 = _m.ReadU32(c.S0);
      c.V0 = 114u;
      _m.WriteU16(c.S0 + 38u, (ushort)(c.V0 >> 0));
      c.V0 = 8u;
      _m.WriteU16(c.S0 + 50u, (ushort)(c.V0 >> 0));
      c.V0 = c.S1 << 2;
      _m.WriteU8(c.V1 + 36u, (byte)(0u >> 0));
      c.V1 = _m.ReadU32(c.S0);
      c.S1 = c.S1 + 1u;
      _m.WriteU16(c.V1 + 44u, (ushort)(c.V0 >> 0));
      c.S0 = _m.ReadU32(c.S0);
      c.V0 = ((int)c.S1 < 6) ? 1u : 0u;
      c.S0 = _m.ReadU32(c.S0);
    } while(c.V0 != 0u);
    c.S1 = 0u;
    // Whatever follows the twelve links is stored at +128. If that is empty, the tail loop is
    // skipped.
    if(c.S0 == 0u)
    {
      _m.WriteU32(c.S2 + 128u, c.S0);
    }
    else
    {
      _m.WriteU32(c.S2 + 128u, c.S0);
      c.A0 = 1u;
      c.V1 = 64u;
      c.T1 = 256u;
      c.T0 = 144u;
      c.A3 = 112u;
      c.A2 = 114u;
      c.A1 = 8u;
      do
      {
        Interrupts.Poll(c, m);
        // Signed halving, where S1 is never negative here. Records 0 and 1 get 0, and records 2
        // and 3 get 1.
        c.V0 = c.S1 >> 31;
        c.V0 = c.S1 + c.V0;
        c.V0 = (uint)((int)c.V0 >> 1);
        c.S4 = c.S0;
        _m.WriteU8(c.S0 + 12u, (byte)(c.A0 >> 0));
        _m.WriteU8(c.S0 + 13u, (byte)(c.A0 >> 0));
        _m.WriteU16(c.S0 + 8u, (ushort)(c.V1 >> 0));
        _m.WriteU16(c.S0 + 10u, (ushort)(c.T1 >> 0));
        _m.WriteU8(c.S0 + 4u, (byte)(c.V1 >> 0));
        _m.WriteU8(c.S0 + 5u, (byte)(c.T0 >> 0));
        _m.WriteU8(c.S0 + 6u, (byte)(c.A3 >> 0));
        _m.WriteU16(c.S0 + 38u, (ushort)(c.A2 >> 0));
        _m.WriteU16(c.S0 + 50u, (ushort)(c.A1 >> 0));
        _m.WriteU8(c.S0 + 41u, (byte)(0u >> 0));
        _m.WriteU8(c.S0 + 40u, (byte)(c.V0 >> 0));
        c.S0 = _m.ReadU32(c.S0);
        if(c.S0 == 0u)
        {
          goto L_80050E30;
        }
        c.S1 = c.S1 + 1u;
      } while(true);
      L_80050E30:
      c.S1 = c.S1 + 1u;
    }
    // S4 is the last record visited, and it is kept so its fields can be cleared on each call.
    _m.WriteU32(c.S2 + 132u, c.S4);
    _m.WriteU16(c.S2 + 136u, (ushort)(0u >> 0));
    L_80050E3C:
    c.S0 = _m.ReadU32(c.S2 + 124u);
    c.S1 = 0u;
    // Mirrors the setup walk with two links per pass, six passes. Helper2 then handles every
    // remaining record until a null link.
    do
    {
      Interrupts.Poll(c, m);
      c.A0 = c.S0;
      c.RA = 2149378784u;
      TE5_ent20Helper1(c, _m);
      c.S1 = c.S1 + 1u;
      c.S0 = _m.ReadU32(c.S0);
      c.V0 = ((int)c.S1 < 6) ? 1u : 0u;
      c.S0 = _m.ReadU32(c.S0);
    } while(c.V0 != 0u);
    if(c.S0 != 0u)
    {
      do
      {
        Interrupts.Poll(c, m);
        c.A0 = c.S0;
        c.RA = 2149378824u;
        TE5_ent20Helper2(c, _m);
        c.S0 = _m.ReadU32(c.S0);
      } while(c.S0 != 0u);
    }
    c.S0 = _m.ReadU32(c.S2 + 132u);
    _m.WriteU16(c.S0 + 8u, (ushort)(0u >> 0));
    _m.WriteU16(c.S0 + 10u, (ushort)(0u >> 0));
    _m.WriteU16(c.S0 + 50u, (ushort)(0u >> 0));
    c.V0 = _m.ReadU16(c.S2 + 136u);
    // A spark spawns only when the timer is a multiple of 8 and below 32, which means timer values
    // 0, 8, 16 and 24, so at most four sparks.
    c.V0 = c.V0 & 7u;
    if(c.V0 != 0u)
    {
      goto L_80050F18;
    }
    c.V0 = (uint)(short)_m.ReadU16(c.S2 + 136u);
    c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
    if(c.V0 == 0u)
    {
      goto L_80050F18;
    }
    c.A0 = 2148007936u;
    c.A0 = c.A0 - 11512u;
    c.A1 = c.A0 + 6016u;
    c.RA = 2149378916u;
    TE5_AllocEntity(c, _m);
    c.S0 = c.V0;
    // If allocation fails, that spark is skipped and the timer still advances.
    if(c.S0 == 0u)
    {
      c.A0 = 41u;
      goto L_80050F18;
    }
    c.A0 = 41u;
    c.A1 = c.S0;
    c.RA = 2149378936u;
    TE5_CreateEntityFromCurrentEntity(c, _m);
    c.V0 = 19u;
    _m.WriteU16(c.S0 + 48u, (ushort)(c.V0 >> 0));
    c.V0 = 114u;
    _m.WriteU16(c.S0 + 36u, (ushort)(c.V0 >> 0));
    c.V0 = 64u;
    _m.WriteU16(c.S0 + 2u, (ushort)(c.V0 >> 0));
    c.V0 = _m.ReadU16(c.S0 + 48u);
    c.V1 = 256u;
    _m.WriteU16(c.S0 + 6u, (ushort)(c.V1 >> 0));
    // 19 + 29184 = 29203 is written back to +48.
    c.V0 = c.V0 + 29184u;
    _m.WriteU16(c.S0 + 48u, (ushort)(c.V0 >> 0));
    L_80050F18:
    c.V0 = _m.ReadU16(c.S2 + 136u);
    c.V0 = c.V0 + 1u;
    _m.WriteU16(c.S2 + 136u, (ushort)(c.V0 >> 0));
    c.V0 = c.V0 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    // The timer counts from 0. The call that raises it to 193 falls into removal, so the entity
    // runs 193 calls in total.
    c.V0 = ((int)c.V0 < 193) ? 1u : 0u;
    if(c.V0 != 0u)
    {
      goto L_80050BE4;
    }
    L_80050F40:
    c.A0 = c.S2;
    c.RA = 2149379024u;
    Dispatcher.Call(c, m, 2149324528u);
    goto L_80050BE8;
    L_80050BE4:
    L_80050BE8:
    c.RA = _m.ReadU32(c.SP + 140u);
    c.S4 = _m.ReadU32(c.SP + 136u);
    c.S3 = _m.ReadU32(c.SP + 132u);
    c.S2 = _m.ReadU32(c.SP + 128u);
    c.S1 = _m.ReadU32(c.SP + 124u);
    c.S0 = _m.ReadU32(c.SP + 120u);
    c.SP = c.SP + 144u;
    return;
  }
#endif
}
}
