global using LatLngFloat5Dot = Shared.Core.Model.LatLong.LatLngFloat5Dot;
